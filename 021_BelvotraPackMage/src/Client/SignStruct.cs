using System;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// One dimension sign of a box: the parameter it shows, where its label sits, its value, and
    /// the remark code that picks how DrawText and PdfCreate draw it (x, y, r or a, with suffixes).
    /// </summary>
    public struct SignStruct
    {
        public string ParamName;
        public float CoordinateX;
        public float CoordinateY;
        public string RemarkCode;
        /// <summary>The value text shown for the sign (for example the size in the user's unit).</summary>
        public Func<string> Description;
        public float Value;
        /// <summary>A parameter key ("in" prefix): the sign is widened by the key spacing.</summary>
        public bool IsPK;
        public bool Visible;
        public bool IsCapture;

        public SignStruct(string paramName, float x, float y, string remarkCode, string description, float value)
        {
            ParamName = paramName;
            CoordinateX = x;
            CoordinateY = y;
            RemarkCode = remarkCode;
            Description = () => description;
            Value = value;
            IsPK = false;
            Visible = true;
            IsCapture = false;
        }
    }
}
