/*
 * Collects named PDF objects in a dictionary and turns them into a name-tree node for the PdfSharp
 * document it was created with.
 */
using System.Linq;
using PdfSharp.Pdf;

namespace DataAccess.FileIO
{

    public class PdfNameTree : System.Collections.Generic.Dictionary<string, PdfObject> 
    {
        readonly PdfDocument document;

        public PdfDocument Document
        {
            get { return document; }
        }

        public PdfNameTree(PdfDocument document)
        {
            this.document = document;
        }
   
        /// <summary>
        /// Keys are sorted ordinally; /Limits is set only when there are two or more distinct keys,
        /// and /Names alternates each key with an indirect reference, e.g. keys b and a give Limits
        /// [a b] and Names [a ref(a) b ref(b)].
        /// </summary>
        public PdfDictionary ToPdfDictionary()
        {
            var dictionary = new PdfDictionary(Document);

            var keys = Keys.OrderBy(a => a, System.StringComparer.Ordinal).ToList();

            if (keys.Count > 0 && keys.First() != keys.Last())
            {
                var limits = new PdfArray(Document);
                limits.Elements.Add(new PdfString(keys.First()));
                limits.Elements.Add(new PdfString(keys.Last()));
                dictionary.Elements["/Limits"] = limits;
            }

            var childItems = new System.Collections.Generic.List<PdfItem>(keys.Count);

            foreach (var item in keys)
            {
                childItems.Add(new PdfString(item));
                // Registering the value as a document object first gives it the Reference used on
                // the next line.
                Document.Internals.AddObject(this[item]);
                childItems.Add(this[item].Reference);
            }

            var names = new PdfArray(Document, childItems.ToArray());
            dictionary.Elements["/Names"] = names;

            return dictionary;
        }
    }
}
