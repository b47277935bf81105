// Stand-in for Wolfram.NETLink, the link library of a computer-algebra kernel (a host program,
// not served and not rebuilt here). It holds only the members MathProxy uses. There is no kernel
// behind it: CreateKernelLink always refuses with a MathLinkException, so MathProxy.GetMathProxy
// answers null as it does when no kernel is installed.
using System;
using System.Drawing;

namespace Wolfram.NETLink
{
    public interface IKernelLink
    {
        void WaitAndDiscardAnswer();
        void Close();
        void TerminateKernel();
        Image EvaluateToImage(string expr, int width, int height);
        string EvaluateToInputForm(string expr, int pageWidth);
        string EvaluateToOutputForm(string expr, int pageWidth);
    }

    public class MathLinkException : Exception
    {
        public MathLinkException(string message) : base(message)
        {
        }
    }

    public static class MathLinkFactory
    {
        public static IKernelLink CreateKernelLink(string[] args)
        {
            throw new MathLinkException("no computer-algebra kernel is linked (" + string.Join(" ", args ?? new string[0]) + ")");
        }
    }

    public static class StdLink
    {
        /// <summary>The link the kernel called in on; none without a kernel.</summary>
        public static IKernelLink Link
        {
            get { return null; }
        }

        public static void RequestTransaction()
        {
        }
    }
}
