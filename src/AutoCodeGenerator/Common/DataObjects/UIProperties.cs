namespace AutoCodeGenerator
{
    /// <summary>
    /// This class has the UI Control properties 
    /// </summary>
    public class UIProperties
    {
        /// <summary>
        /// Used to store the control type like textbox, button, label etc.
        /// </summary>
        public string ControlType { get; set; }

        /// <summary>
        /// Used to store the display text
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// Used to store the control id.
        /// </summary>
        public string ControlId { get; set; }

        /// <summary>
        /// Used to store whether the control is mandatory
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// Used to store the DisplaySize
        /// </summary>
        public int DisplaySize { get; set; }

        /// <summary>
        /// Used to Display Size in pixel
        /// </summary>
        public string DisplaySizeInPixel
        {
            // Rebuilt from DisplaySize on every read, so it always matches the current size. For
            // example, a DisplaySize of 120 gives "120px". No range check is made, so 0 gives
            // "0px" and a negative size gives a negative pixel string such as "-5px". ToString()
            // uses the current culture, which only affects the sign of negative values.
            get { return this.DisplaySize.ToString() + "px"; }
        }

        /// <summary>
        /// Used to store whether the control is visible
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Used to store the leftalign property
        /// </summary>
        public int LeftAlign { get; set; }

        /// <summary>
        /// Used to store the topalign property
        /// </summary>
        public int TopAlign { get; set; }

        /// <summary>
        /// Used to store the Min length of the control
        /// </summary>
        public int MinLength { get; set; }

        /// <summary>
        /// Used to store the Max length of the control
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// Use to store the Pattern of the control.
        /// </summary>
        public string Pattern { get; set; }


    }
}
