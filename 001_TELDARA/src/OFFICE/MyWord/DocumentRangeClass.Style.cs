namespace TELDARA.OFFICE.MyWord
{
    public partial class DocumentRangeClass
    {
        /// <summary>
        /// Gives the range the heading style of that level (1-9); 0 gives the body text style.
        /// </summary>
        public void SetStyle(int level)
        {
            // Word's built-in style numbers: -1 Normal, -2 .. -10 Heading 1 .. 9.
            object style = -(level + 1);
            if (range != null) range.set_Style(ref style);
        }
    }
}
