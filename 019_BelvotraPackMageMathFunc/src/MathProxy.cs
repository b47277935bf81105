/*
 * Holds one shared, lazily created link to a Wolfram kernel, launched from a configurable path,
 * and evaluates Wolfram Language commands into an image or InputForm/OutputForm text. GetMathProxy
 * creates the instance on first use and keeps it only if Init connects; after a failed connect the
 * next call tries again. SetKernelPath matters only before that instance exists. The evaluation
 * methods return null or an empty string while no link is held.
 */
namespace Belvotra.PackMage.MathFunc
{
using System;
 using System.Drawing;
using Wolfram.NETLink;

    public class MathProxy
     {

        private static MathProxy singleton=null;

        /// <summary>
        /// Used when the "MathKernelPath" app setting is absent.
        /// </summary>
        private static string kernelPath = System.Configuration.ConfigurationManager.AppSettings["MathKernelPath"] ?? "D:\\Program Files\\Wolfram Research\\Mathematica\\9.0\\MathKernel";

            private IKernelLink ml;

         /// <summary>
         /// The argument is ignored; the link is opened only by Init.
         /// </summary>
         private MathProxy(string kernlePath)
             {
                ml = null;
            }

            public static void SetKernelPath( string path )
            {
                kernelPath = path;
            }

            public static string GetKernelPath()
            {
                return kernelPath;
            }

            public static MathProxy GetMathProxy()
            {
                if ( singleton == null )
                {
                    singleton = new MathProxy( kernelPath );
                    if ( !singleton.Init(kernelPath) )
                        singleton = null;
                }
              return singleton;
            }

            public bool Init(string kernelPath)
            {
               string str = kernelPath;

               // The path plus " -mathlink" becomes the link name for launch mode.
               str += " -mathlink";

               try
               {
                     string[] arguments = { "-linkmode", "launch", "-linkname", str};
                     ml = MathLinkFactory.CreateKernelLink( arguments );
                     // Consumes the kernel's startup output so later evaluations read only their
                     // own answers.
                     ml.WaitAndDiscardAnswer();
                     return true;
               }
                catch ( MathLinkException me)
                    {
                     Console.WriteLine( "An error occurred connecting to the kernel. " + me.Message );

                        // Closes any link created before the exception.
                        if ( ml != null )
                         ml.Close();
                    }

                return false;
             }
            private void Shutdown()
            {
                // Once the link is cleared, every evaluation method returns its empty result.
                if ( ml != null )
                {
                    ml.TerminateKernel();
                    ml = null;
                }
            }

        public Image EvaluateToImage(string cmd, int width, int height)
        {
                Image img = null;

            if ( ml != null )
            {
            // When the kernel is currently calling into .NET over this link, a transaction must be
            // requested before sending a new evaluation.
            if ( ml.Equals( StdLink.Link ) )
                StdLink.RequestTransaction();
            // Each side shrinks by 4, so 100x80 becomes 96x76.
            img = ml.EvaluateToImage( cmd, width - 4, height - 4 );
            }

              return img;
        }

       public string EvaluateToInputForm(string cmd, int pageWidth)
               {
                    if ( ml != null )
                   {
               if ( ml.Equals( StdLink.Link ) )
                        StdLink.RequestTransaction();
                        return ml.EvaluateToInputForm( cmd, pageWidth );
                  }

                  return "";
          }

        public string EvaluateToOutputForm( string cmd, int pageWidth )
         {
            if ( ml != null )
                {
       if ( ml.Equals( StdLink.Link ) )
                         StdLink.RequestTransaction();
                        return ml.EvaluateToOutputForm( cmd, pageWidth );
                  }

                  return "";
            }

        public static Image TestImg()
        {
             MathProxy mp = GetMathProxy();
            if ( mp == null )
                return null;
            return mp.EvaluateToImage( "LayeredGraphPlot[{{Road}}, Left, VertexLabeling -> True]", 5, 5 );
        }

        public static string TestString()
        {
            MathProxy mp = GetMathProxy();
            if ( mp == null )
                return "";
            // Defines f and evaluates f[3, 5], which is 3^2 + 5, giving "14".
            return mp.EvaluateToInputForm("f[x_, y_]:=(x^2) + y; f[3, 5]", 0 );
        }
    }
}
