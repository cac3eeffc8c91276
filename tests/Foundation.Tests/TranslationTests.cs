/*
 * Tests the static Translate facade, which merges an ODX database resource, an ODX translation
 * resource and the common texts for the current culture and caches its results. It also tests
 * ResourceHandler, which localises WinForms controls and loads bitmaps, and ResourceManagerEx,
 * which reads resx files into a dictionary. Translate's state is static, so the first test
 * restores both thread cultures and clears the cache in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Business.MultiLanguage.source;
using Xunit;

namespace Foundation.Tests
{
    public class TranslationTests
    {
        // Typed key as the ODX database resource class has it (the key is the property name).
        static string SERVICE_WakeUp { get { return null; } }

        /// <summary>
        /// Sets both thread cultures, then rebuilds Translate's dictionaries for that culture.
        /// </summary>
        static void SetLanguage(string culture)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            Translate.BuildDictionaries(culture);
        }

        [Fact]
        public void TranslateMergesOdxAndCommonTextsForTheCulture()
        {
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture, cur = Thread.CurrentThread.CurrentCulture;
            try
            {
                var asm = typeof(TranslationTests).Assembly;
                // The database resource maps keys to ODX names, and the alternative resource maps
                // ODX names to translated texts. ClearCache runs before the language is set, so
                // results cached by other code don't carry over.
                Translate.SetResource(new ResourceManager("Foundation.Tests.Data.OdxDatabase", asm));
                Translate.SetAltResource(new ResourceManager("Foundation.Tests.Data.OdxTranslation", asm));
                Translate.SetCommonResource(Resource_CommonTranslation.ResourceManager);
                TranslateCacheManager.ClearCache();
                SetLanguage("de");

                Assert.Equal("Ja", Translate.GetRes(() => Resource_CommonTranslation.IDS_YES));
                // IDS_ON has no German text, so the lookup falls back to the neutral resource.
                Assert.Equal("On", Translate.GetRes(() => Resource_CommonTranslation.IDS_ON));        // no German text: neutral
                // GetRes stops at the ODX name. TranslateRes on the next line goes one step
                // further to the German text.
                Assert.Equal("WakeUp", Translate.GetRes(() => SERVICE_WakeUp));                       // ODX name
                Assert.Equal("Aufwecken", Translate.TranslateRes(() => SERVICE_WakeUp));
                // A bracketed suffix such as "[1]" does not change the result. Neither does naming
                // the Components source.
                Assert.Equal("Aufwecken", Translate.TranslateString("WakeUp[1]"));
                Assert.Equal("Aufwecken", Translate.TranslateString("WakeUp", TranslationSource.Components));
                // An unknown key comes back unchanged.
                Assert.Equal("NO_SUCH_KEY", Translate.GetRes("NO_SUCH_KEY"));
                // Reverse lookups: GetKeyByValue goes from the translated text to the key, and
                // GetResxNameByValue goes from the ODX name to the key. The instance methods take
                // a full resource base name.
                Assert.Equal("SERVICE_WakeUp", Translate.GetKeyByValue("Aufwecken"));
                Assert.Equal("SERVICE_WakeUp", Translate.GetResxNameByValue("WakeUp"));
                const string common = "Business.MultiLanguage.Properties.Resource_CommonTranslation";
                Assert.Equal("IDS_YES", new Translate().GetResxNameByValue("Ja", common));
                Assert.Equal("Nein", new Translate().GetResxValueByName("IDS_NO", common));

                // The cache ignores the culture: a language change shows only after ClearCache.
                SetLanguage("en");
                // The culture is now English, but the German text is still served from the cache
                // until ClearCache runs.
                Assert.Equal("Aufwecken", Translate.TranslateString("WakeUp"));
                TranslateCacheManager.ClearCache();
                Assert.Equal("Wake up", Translate.TranslateString("WakeUp"));
                Assert.Equal("Yes", Translate.GetRes(() => Resource_CommonTranslation.IDS_YES));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
                Thread.CurrentThread.CurrentCulture = cur;
                TranslateCacheManager.ClearCache();
            }
        }

        [Fact]
        public void ResourceHandlerLocalisesFormAndLoadsBitmaps()
        {
            // The handler reads the "Texts" resources of the test assembly.
            var handler = new ResourceHandler(typeof(TranslationTests), "Foundation.Tests.Data.Texts");
            using (var form = new Form { Name = "Main", Text = "x" })
            {
                var panel = new Panel { Name = "Panel", Text = "panel" };
                var ok = new Button { Name = "Ok" };
                var empty = new Label { Name = "Empty", Text = "kept" };
                panel.Controls.Add(ok);
                form.Controls.Add(panel);
                form.Controls.Add(empty);
                // SetControlTexts reaches nested controls. The button inside the panel gets its
                // text from the entry Main_Ok, which combines the form name and the control name.
                // The panel has no entry and keeps its text.
                handler.SetControlTexts(form);
                Assert.Equal("Main window", form.Text);
                Assert.Equal("OK", ok.Text);
                Assert.Equal("panel", panel.Text);
                // GetString throws for Main_Empty, yet SetControlTexts leaves that label's text as
                // it was instead of failing.
                Assert.Equal("kept", empty.Text);
            }
            // The "Progress" text is a format taking two arguments: 2 and 5 give "2 of 5", and one
            // argument alone raises FormatException.
            Assert.Equal("2 of 5", handler.GetString("Progress", 2, 5));
            Assert.Equal(2, handler.GetBitmap("Flag").Width);
            Assert.Throws<Exception>(() => handler.GetString("Main_Empty"));
            Assert.Throws<Exception>(() => handler.GetBitmap("NoBitmap"));
            Assert.Throws<FormatException>(() => handler.GetString("Progress", 2));
        }

        [Fact]
        public void ResourceManagerExReadsResxFile()
        {
            // The dictionary holds each resx entry's value and comment. A missing comment reads as
            // "", and a missing key throws KeyNotFoundException. GetString still goes through the
            // underlying resources of the type given to the constructor.
            var rm = new ResourceManagerEx(typeof(Resource_CommonTranslation));
            rm.CreateDictionary(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Texts.resx"));
            Assert.Equal("OK", rm.GetValue("Main_Ok"));
            Assert.Equal("button in the panel", rm.GetComment("Main_Ok"));
            Assert.Equal("", rm.GetComment("Progress"));
            Assert.Throws<KeyNotFoundException>(() => rm.GetValue("Missing"));
            Assert.Equal("Yes", rm.GetString("IDS_YES", CultureInfo.InvariantCulture));

            // a second file: an entry without a value, and a key that the first file loaded
            string more = Path.GetTempFileName();
            File.WriteAllText(more, "<root><data name=\"Blank\" /><data name=\"Main_Ok\"><value>Okay</value></data></root>");
            // Loading a second file adds to the dictionary. An entry without a value reads as "",
            // and a key loaded again takes the later value.
            rm.CreateDictionary(more);
            Assert.Equal("", rm.GetValue("Blank"));
            Assert.Equal("Okay", rm.GetValue("Main_Ok"));

            rm.ClearDictionary();
            // After ClearDictionary, a file that does not exist raises nothing and leaves the
            // content empty.
            rm.CreateDictionary("no-such-file.resx");
            Assert.Empty(rm.ResourceFileContent);
        }
    }
}
