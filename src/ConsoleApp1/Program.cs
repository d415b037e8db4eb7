/*
 * Searches a PDF for a keyword and prints the 1-based numbers of the pages whose extracted text
 * contains it. Main reads a file path and a keyword from the console, then parses each page's
 * content stream with ContentReader. The ExtractText overloads walk the parsed objects and collect
 * only strings shown by text operators into a shared StringBuilder. Each page's text is also
 * appended to a fixed file on disk.
 */
using System;
using System.Collections.Generic;
using PdfSharp;
using System.Text;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content.Objects;
using System.IO;

namespace ConsoleApp1
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Enter file Path:");
            string itemToSearch = Console.ReadLine();
            Console.WriteLine("Enter Keyword to search:");
            string stringToSearch = Console.ReadLine();
            // Holds matching page numbers as strings, in page order, for printing after the
            // document is closed.
            List<string> pages = new List<string>();
            using (PdfDocument document = PdfReader.Open(itemToSearch, PdfDocumentOpenMode.ReadOnly))
            {
                StringBuilder text = new StringBuilder();

                if (document.PageCount > 0)
                {
                    int count = 1;
                    foreach (PdfPage page in document.Pages)
                    {
                        // The builder is reused across pages, so it must be cleared here or a
                        // keyword from an earlier page would match every later page.
                        text.Clear();
                        ExtractText(ContentReader.ReadContent(page), text);
                        // Page texts are appended with no separator, and the file keeps text from
                        // earlier runs.
                        File.AppendAllText("C:\\csc.txt", text.ToString());

                        // The match is case-sensitive, and only the keyword is trimmed, not the
                        // page text.
                        if (text.ToString().Contains(stringToSearch.Trim()))
                        {
                            pages.Add(count.ToString());
                        }
                        count++;

                    }

                }
                #region wordsearch result

            }

            Console.WriteLine("Search completed. finding result");
            foreach (string s in pages )
            {
                Console.WriteLine(s);
            }
            #endregion
            Console.ReadLine();

        }
        /// <summary>
        /// Dispatches on the runtime type to the matching overload, and throws for any content
        /// object type not listed here.
        /// </summary>
        static void ExtractText(CObject obj, StringBuilder target)
        {
            if (obj is CArray)
                ExtractText((CArray)obj, target);
            else if (obj is CComment)
                ExtractText((CComment)obj, target);
            else if (obj is CInteger)
                ExtractText((CInteger)obj, target);
            else if (obj is CName)
                ExtractText((CName)obj, target);
            else if (obj is CNumber)
                ExtractText((CNumber)obj, target);
            else if (obj is COperator)
                ExtractText((COperator)obj, target);
            else if (obj is CReal)
                ExtractText((CReal)obj, target);
            else if (obj is CSequence)
                ExtractText((CSequence)obj, target);
            else if (obj is CString)
                ExtractText((CString)obj, target);
            else
                throw new NotImplementedException(obj.GetType().AssemblyQualifiedName);
        }
        static void ExtractText(CArray obj, StringBuilder target)
        {
            foreach (CObject o in obj)
                ExtractText(o, target);
        }

        static void ExtractText(CComment obj, StringBuilder target) { }
        static void ExtractText(CInteger obj, StringBuilder target) { }
        static void ExtractText(CName obj, StringBuilder target) { }
        static void ExtractText(CNumber obj, StringBuilder target) { }

        /// <summary>
        /// Only Tj and TJ add text. Numeric kerning values in a TJ array are skipped by their empty
        /// overloads, and one space follows each operator. So a word drawn by two operators, such
        /// as "Hel" then "lo", becomes "Hel lo " and will not match "Hello".
        /// </summary>
        static void ExtractText(COperator obj, StringBuilder target)
        {
            if (obj.OpCode.OpCodeName == OpCodeName.Tj || obj.OpCode.OpCodeName == OpCodeName.TJ)
            {
                foreach (CObject o in obj.Operands)
                    ExtractText(o, target);
                target.Append(" ");
            }
        }

        static void ExtractText(CReal obj, StringBuilder target) { }
        /// <summary>
        /// Called for the top-level sequence returned by ContentReader.ReadContent, so every page's
        /// operators enter here.
        /// </summary>
        static void ExtractText(CSequence obj, StringBuilder target)
        {
            foreach (CObject o in obj)
                ExtractText(o, target);
        }
        /// <summary>
        /// Appends the string's value as it is, without any decoding.
        /// </summary>
        static void ExtractText(CString obj, StringBuilder target)
        {
            target.Append(obj.Value);
        }
    }
}
