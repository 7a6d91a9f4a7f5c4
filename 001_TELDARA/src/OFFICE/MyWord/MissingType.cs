/*
 * Holds boxed values for Word interop calls that take optional arguments as ref objects:
 * System.Reflection.Missing.Value for omitted arguments, a document type, save options and
 * true/false flags. The fields are static and writable, so a reassignment is seen by every caller.
 */
using System.Reflection;
using Microsoft.Office.Interop.Word;  


namespace TELDARA.OFFICE.MyWord
{
    public class MissingType
    { 
        public static object missing = System.Reflection.Missing.Value;

        // DocumentType
        public static object DocumentType = 0;

        // WdSaveOptions 
        public static object SaveChanges = WdSaveOptions.wdSaveChanges;
        public static object DoNotSaveChanges = WdSaveOptions.wdDoNotSaveChanges;
        public static object PromptToSaveChanges =  WdSaveOptions.wdPromptToSaveChanges;

        //NewTemplate
        public static object NewTemplate_True = true;
        public static object NewTemplate_False = false;

        //Visible
        public static object Visible_True = true;
        public static object Visible_False = true;

        //NoReset
        public static object NoReset_True = false;
        public static object NoReset_False = false; 		
		
    }
}
