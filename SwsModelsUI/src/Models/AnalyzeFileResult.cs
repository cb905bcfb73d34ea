/*
 * Holds one file analysis outcome; date, time, status and error are all plain text.
 */
namespace SwsModelsUI.Models
{
    public class AnalyzeFileResult
    {
        public string Date { get; set; }
        public string Time { get; set; }
        public string Status { get; set; }
        public string Error { get; set; }
    }
}
