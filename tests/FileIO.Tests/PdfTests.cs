/*
 * Builds a PDF name tree with PdfSharp and checks both the dictionary it produces and how that
 * dictionary is saved.
 */
using System.IO;
using System.Text;
using DataAccess.FileIO;
using PdfSharp.Pdf;
using Xunit;

namespace FileIO.Tests
{
    public class PdfTests
    {
        [Fact]
        public void NameTreeListsSortedKeysWithLimitsAndReferences()
        {
            var document = new PdfDocument();
            document.AddPage();
            // Keys are added out of order to show that the tree sorts them.
            var tree = new PdfNameTree(document) { { "b", new PdfDictionary(document) }, { "a", new PdfDictionary(document) } };

            PdfDictionary dictionary = tree.ToPdfDictionary();
            var names = (PdfArray)dictionary.Elements["/Names"];
            // The array holds key and reference pairs: "a", its reference, "b", its reference.
            Assert.Equal(4, names.Elements.Count);
            Assert.Equal("a", ((PdfString)names.Elements[0]).Value);
            Assert.Same(tree["a"].Reference, names.Elements[1]);
            // Limits holds the first and the last key.
            Assert.Equal("b", ((PdfString)((PdfArray)dictionary.Elements["/Limits"]).Elements[1]).Value);

            document.Internals.Catalog.Elements["/Names"] = dictionary;
            var stream = new MemoryStream();
            document.Save(stream, false);
            // The catalog's Names entry is written with "a" as the first literal string. Spaces
            // are removed so the check does not depend on layout.
            Assert.Contains("/Names[(a)", Encoding.ASCII.GetString(stream.ToArray()).Replace(" ", ""));
        }
    }
}
