using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face.Excel
{
    /// <summary>
    /// What a test of a workbook's column mapping found: the worksheets (named as the tester keys them,
    /// "Name$") that read with the mapping, those that did not with their reasons, and an error of the
    /// workbook as a whole. It passes when the workbook read and at least one worksheet did.
    /// </summary>
    public class TestResult
    {
        private readonly List<string> successfulWorkSheets = new List<string>();
        private readonly SortedDictionary<string, string> failedWorkSheets = new SortedDictionary<string, string>();
        private string failedWorkBook;

        public bool Passed
        {
            get { return string.IsNullOrWhiteSpace(failedWorkBook) && successfulWorkSheets.Count > 0; }
        }

        public void AddSuccessfulWorkSheet(string workSheet)
        {
            successfulWorkSheets.Add(workSheet);
        }

        public void AddFailedWorkSheet(string workSheet, string errorMessage)
        {
            failedWorkSheets[workSheet] = errorMessage;
        }

        public void SetFailedWorkBook(string errorMessage)
        {
            failedWorkBook = errorMessage;
        }

        public List<string> GetSuccessfulWorkSheets()
        {
            return successfulWorkSheets;
        }

        public List<string> GetFailedWorkSheets()
        {
            return failedWorkSheets.Keys.ToList();
        }

        public SortedDictionary<string, string> GetFailedWorkSheetsWithErrorMessage()
        {
            return failedWorkSheets;
        }

        public string GetFailedWorkBook()
        {
            return failedWorkBook;
        }
    }
}
