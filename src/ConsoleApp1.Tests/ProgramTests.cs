using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using PdfSharp.Pdf;
using Xunit;

namespace ConsoleApp1.Tests
{
    public class ProgramTests
    {
        // Writes a PDF whose pages show the keyword with Tj, nothing of it, and the keyword split across a TJ array,
        // types its path and the keyword into Main, and returns the page numbers printed after the search.
        static string[] Search(string keyword)
        {
            // A fresh Guid name keeps test runs from writing over each other's file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (PdfDocument document = new PdfDocument())
            {
                foreach (string content in new[] { "BT (a needle here) Tj ET", "BT (only hay) Tj ET", "BT [(nee) -20 (dle)] TJ ET" })
                    document.AddPage().Contents.AppendContent().CreateStream(Encoding.ASCII.GetBytes(content));
                document.Save(path);
            }
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(path + "\n" + keyword + "\n\n"));
            Console.SetOut(output);
            // Main is called by reflection with an empty argument array, as a console launch
            // without arguments would.
            Assembly.Load("ConsoleApp1").EntryPoint.Invoke(null, new object[] { new string[0] });
            File.Delete(path);
            // Trim also strips the carriage return that a CRLF newline leaves, so the text
            // compares exactly. Lines up to the marker are skipped, Skip(1) drops the marker
            // itself, and blank lines are removed.
            return output.ToString().Split('\n').Select(l => l.Trim()).SkipWhile(l => l != "Search completed. finding result").Skip(1).Where(l => l != "").ToArray();
        }

        [Fact]
        public void PrintsThePagesThatHoldTheKeyword()
        {
            // Page 3 counts although "needle" is split into two TJ pieces there.
            Assert.Equal(new[] { "1", "3" }, Search("needle"));
        }

        [Fact]
        public void TrimsTheKeywordAndPrintsNoPageWhenNoneHoldsIt()
        {
            Assert.Equal(new[] { "1", "3" }, Search("  needle  "));
            Assert.Empty(Search("absent"));
        }
    }
}
