using System;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Client
{
    /// <summary>What is known once a box has been edited: its size and line lengths, from the editor.</summary>
    public static class EditFinished
    {
        public static Func<NBox, BoxCalculateInfo> GetCalculateInfo;
    }
}
