/*
 * Drives the customer filter as its host would: the static Filter methods for teasers and thumb
 * nodes, the two document views, the PrintEngine with its print objects, and the menu hooks.
 * Non-public fields and handlers are reached by reflection through Get and Call, so renaming one
 * of them breaks these tests only at run time. The views take their image file from the FileUNC
 * entry of arProperties and page through Report.tif, whose pages PageOf tells apart by colour.
 * Filter's static switches are shared by all tests, so each test that needs thumbs switches them
 * on itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrameRia.CustomerFilter;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using Xunit;

namespace BrameRia.Tests
{
    // The customer filter plug-in driven as its host (the search client) joins it; see examples/CustomerFilterHost.
    public class CustomerFilterTests : IDisposable
    {
        static readonly string Report = Path.Combine(ProgramFolder.Root, "examples", "CustomerFilterHost", "Data", "Report.tif");
        const string Link = "http://www.brameria.example/reports/q3.html";
        /// <summary>
        /// The empty Document_Details element still gets a label in the views, while the view tests
        /// expect no row for the _g10_props block; ImageCount 3 matches the three pages of
        /// Report.tif, so paging stops at 3.
        /// </summary>
        const string DocumentXml = "<root><DOKUMENT><Document_Details/><Title>Quarterly report 2005</Title><Author>Anna Berger</Author>"
            + "<Link>" + Link + "</Link><ImageCount>3</ImageCount><_g10_props><FileName>report.tif</FileName></_g10_props></DOKUMENT></root>";

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own
        /// ProgramFolder, handed back in Dispose.
        /// </summary>
        readonly ProgramFolder Folder = new ProgramFolder();

        // The views start the converter from Converter/ImarisConvert beside the host program, which here is the test host.
        public CustomerFilterTests()
        {
            // Overwrite is true, so an exe already at that path does not make the copy throw.
            File.Copy(Path.Combine(ProgramFolder.Root, "stubs", "ImarisConvert", "bin", "Debug", "ImarisConvert.exe"), Folder.Keep("Converter/ImarisConvert/ImarisConvert.exe"), true);
        }

        public void Dispose() => Folder.Dispose();

        /// <summary>
        /// A field that is not found gives a null FieldInfo and so a NullReferenceException here,
        /// not a clear assert failure.
        /// </summary>
        static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// An exception inside the invoked handler reaches the test wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        static ImageList NavImages()
        {
            ImageList nav = new ImageList();
            for (int i = 0; i < 3; i++)
                nav.Images.Add(new Bitmap(16, 16));
            return nav;
        }

        /// <summary>
        /// The views read the image file from this one entry; a path that does not exist makes the
        /// second view show "File not found.".
        /// </summary>
        static SortedList FileUnc(string path)
        {
            SortedList props = new SortedList();
            props.Add("FileUNC", path);
            return props;
        }

        // The page the thumb shows, by the colour of the bar at the top of each page of Report.tif.
        static string PageOf(Image thumb)
        {
            Color c = ((Bitmap)thumb).GetPixel(60, 15);
            // Blue ahead of red and green means page 1; otherwise green ahead of red means page 2;
            // anything else, red included, counts as page 3.
            return c.B > c.R && c.B > c.G ? "1" : c.G > c.R ? "2" : "3";
        }

        static string Base64Png(Bitmap b)
        {
            MemoryStream ms = new MemoryStream();
            b.Save(ms, ImageFormat.Png);
            return Convert.ToBase64String(ms.ToArray());
        }

        static Bitmap Filled(int w, int h, Color c)
        {
            Bitmap b = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(c);
            return b;
        }

        // Job 1: the teaser names where the document comes from.
        [Theory]
        [InlineData("<ImportedFrom>{pc}</ImportedFrom><Directory>C:\\Docs</Directory><FileName>a.pdf</FileName>", "File: C:\\Docs\\a.pdf\nPDF   Images: 3")]
        [InlineData("<ImportedFrom>OTHERPC</ImportedFrom><Directory>D:\\Shared</Directory><FileName>a.pdf</FileName>", "PC: OTHERPC  File: D:\\Shared\\a.pdf\nPDF   Images: 3")]
        [InlineData("<MailSubject>Quarterly report</MailSubject><FileName>a.pdf</FileName>", "  Attachment to Mail: Quarterly report\nPDF   Images: 3")]
        [InlineData("<ImportedFrom>{pc}</ImportedFrom><ZipArchiv>C:\\x.zip|a.pdf</ZipArchiv><FileName>a.pdf</FileName>", "File: a.pdf  Archiv: C:\\x.zip -> a.pdf\nPDF   Images: 3")]
        public void TeaserTellsWhereTheResultComesFrom(string props, string teaser)
        {
            // {pc} becomes this machine's name in lower case, so the first and last cases are
            // local imports and their expected teasers have no "PC:" part, while OTHERPC comes out
            // as "PC: OTHERPC". Directory and FileName are joined with a backslash, the "|" of
            // ZipArchiv is expected as " -> ", and every teaser ends with a line holding the
            // format description and the image count.
            string xml = "<DOKUMENT><_g10_props>" + props.Replace("{pc}", SystemInformation.ComputerName.ToLower())
                + "</_g10_props><FileFormatDescription>PDF</FileFormatDescription><ImageCount>3</ImageCount></DOKUMENT>";
            Assert.Equal(teaser, Filter.Customer_Teaser_1(xml, "1", "DOKUMENT", "report"));
        }

        // Job 1: the thumb node joins the base64 thumbs of a server's answer side by side, 5 pixels apart.
        [Fact]
        public void ThumbNodeJoinsTheThumbsOfTheAnswer()
        {
            Filter.Elvavio_ShowThumbs = true;
            Node result = new Node("result");
            string thumbs = "<_g10_Thumb>" + Base64Png(Filled(20, 30, Color.Red)) + "</_g10_Thumb><_g10_Thumb>" + Base64Png(Filled(10, 40, Color.Blue)) + "</_g10_Thumb>";
            Filter.Customer_Node(ref result, Color.Gray, SystemFonts.DefaultFont, Filled(4, 1, Color.White), 1,
                "<root><_g10_body><Results><OneResult><_g10_Thumbs>" + thumbs + "</_g10_Thumbs></OneResult></Results></_g10_body></root>", false);

            Assert.Equal(2, result.Nodes.Count);
            Bitmap strip = (Bitmap)result.Nodes[0].Image;
            // 4 + 20 + 5 + 10 = 39 counts the 4-pixel-wide bitmap passed in, both thumbs and one
            // 5-pixel gap; the height of 40 is that of the taller thumb, not the sum of the
            // heights.
            Assert.Equal(new Size(4 + 20 + 5 + 10, 40), strip.Size);
            Assert.Equal(Color.Red.ToArgb(), strip.GetPixel(10, 10).ToArgb());
            // (30, 35) lies in the right-hand thumb below the red one's 30 rows, so the blue thumb
            // keeps its full 40 pixels.
            Assert.Equal(Color.Blue.ToArgb(), strip.GetPixel(30, 35).ToArgb());
            // The strip goes into a first child node in the given colour, followed by a second
            // child without an image.
            Assert.Equal(Color.Gray, result.Nodes[0].ForeColor);
            Assert.Null(result.Nodes[1].Image);
        }

        // The other places thumbs come from, and the cases that give only the empty node.
        [Fact]
        public void ThumbNodeTakesLocalThumbsFromTheArchiveAndAnswersWithoutThumbsGetNone()
        {
            Filter.Elvavio_ShowThumbs = true;
            // A fresh folder for each run, so files left by earlier runs cannot add thumbs.
            Filter.Elvavio_ArchivPath = Path.Combine(Path.GetTempPath(), "cf-archiv-" + Guid.NewGuid().ToString("N"));
            // Local thumbs for id 20001 are read from <archive>/1/20001: here 1.png in red and
            // 2.png in blue, with no XML and the last argument true.
            string folder = Path.Combine(Filter.Elvavio_ArchivPath, "1", "20001");
            Directory.CreateDirectory(folder);
            Filled(30, 20, Color.Red).Save(Path.Combine(folder, "1.png"), ImageFormat.Png);
            Filled(30, 20, Color.Blue).Save(Path.Combine(folder, "2.png"), ImageFormat.Png);
            Node local = new Node("local");
            Filter.Customer_Node(ref local, Color.Gray, SystemFonts.DefaultFont, Filled(4, 1, Color.White), 20001, "", true);
            Assert.Equal(4 + 30 + 5 + 30, local.Nodes[0].Image.Width);
            // 4 + 30 + 5 + 30 = 69 joins both files, and x 60 falls in the right-hand thumb, so
            // blue there shows that 2.png is placed after 1.png. The one thumb of the next case
            // gives 4 + 20 = 24, with no gap.
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)local.Nodes[0].Image).GetPixel(60, 10).ToArgb());

            // The second place a server puts them.
            Node other = new Node("other");
            Filter.Customer_Node(ref other, Color.Gray, SystemFonts.DefaultFont, Filled(4, 1, Color.White), 1,
                "<root><_g10_body><g10_Thumbs><_g10_Thumb>" + Base64Png(Filled(20, 30, Color.Red)) + "</_g10_Thumb></g10_Thumbs></_g10_body></root>", false);
            Assert.Equal(24, other.Nodes[0].Image.Width);

            // An empty _g10_body and a thumb whose text is not base64 must both leave only the
            // single child node, with no exception.
            foreach (string xml in new[] { "<root><_g10_body/></root>", "<root><_g10_body><g10_Thumbs><_g10_Thumb>no image</_g10_Thumb></g10_Thumbs></_g10_body></root>" })
            {
                Node none = new Node("none");
                Filter.Customer_Node(ref none, Color.Gray, SystemFonts.DefaultFont, Filled(4, 1, Color.White), 1, xml, false);
                Assert.Single(none.Nodes);
            }
            // With the switch off, even the archive thumbs are left out. The switch stays false
            // until ResultNode turns it on again.
            Filter.Elvavio_ShowThumbs = false;
            Node off = new Node("off");
            Filter.Customer_Node(ref off, Color.Gray, SystemFonts.DefaultFont, Filled(4, 1, Color.White), 20001, "", true);
            Assert.Single(off.Nodes);
        }

        // Job 2: the detail view shows a row per field and pages through the document's images with the converter.
        [Fact]
        public void DocumentViewShowsTheFieldsAndPagesThroughTheImages()
        {
            frmCustomer_2 view = new frmCustomer_2 { ResponseXML = DocumentXml, arProperties = FileUnc(Report), searchwords = new ArrayList { "Report" }, _DeleteListAtEnd = new ArrayList(), imgListNavBtn = NavImages() };
            string docType = "";
            // makeInit hands back the document type through its ref argument; here that is
            // DOKUMENT, the element under root.
            view.makeInit(ref docType, new Panel());

            Assert.Equal("DOKUMENT", docType);
            Control content = (Control)Get(view, "panContent");
            // One label per element of the document, in order: _g10_props is left out and the
            // empty Document_Details is kept. Only the labels after the first are required to be
            // bold.
            Assert.Equal(new[] { "Document_Details", "Title", "Author", "Link", "ImageCount" }, content.Controls.OfType<Label>().Select(l => l.Text));
            Assert.True(content.Controls.OfType<Label>().Skip(1).All(l => l.Font.Bold));
            // Mono's RichTextBox ends a box with a line break once words were highlighted in it.
            Assert.Equal(new[] { "Quarterly report 2005", "Anna Berger", Link, "3" }, content.Controls.OfType<RichTextBox>().Select(r => r.Text.TrimEnd('\n')));

            PictureBox thumb = (PictureBox)Get(view, "Customer_pbThumb");
            Label pageLabel = (Label)Get(view, "Customer_ThumbLabel");
            Button previous = (Button)Get(view, "Customer_IBtnPrevious"), next = (Button)Get(view, "Customer_IBtnNext");
            // The first page arrives as a 132 by 176 image, and the label "1 / 3" takes its total
            // from ImageCount; Previous is off on page 1.
            Assert.Equal(new Size(132, 176), thumb.Image.Size);
            Assert.Equal("1", PageOf(thumb.Image));
            Assert.Equal("1 / 3", pageLabel.Text);
            Assert.False(previous.Enabled);
            // Two clicks on Next go from page 1 to page 3, where Next turns off; one click back
            // gives page 2 with both buttons on, and the picture changes with each click, not only
            // the label.
            Call(view, "Customer_IBtnNext_Click", next, EventArgs.Empty);
            Call(view, "Customer_IBtnNext_Click", next, EventArgs.Empty);
            Assert.Equal("3", PageOf(thumb.Image));
            Assert.Equal("3 / 3", pageLabel.Text);
            Assert.False(next.Enabled);
            Call(view, "Customer_IBtnPrevious_Click", previous, EventArgs.Empty);
            Assert.Equal("2", PageOf(thumb.Image));
            Assert.True(next.Enabled && previous.Enabled);
        }

        // Job 2, the first view: its own layout, paging buttons made only for a result with an image count.
        [Fact]
        public void FirstDocumentViewShowsTheFieldsAndPagesThroughTheImages()
        {
            frmCustomer_1 view = new frmCustomer_1 { ResponseXML = DocumentXml, arProperties = FileUnc(Report), searchwords = new ArrayList { "report" }, _DeleteListAtEnd = new ArrayList(), imgListNavBtn = NavImages() };
            string docType = "";
            view.makeInit(ref docType, new Panel { Size = new Size(500, 400) });

            // Document_Details shows here as "Document Details"; the four text boxes hold the four
            // fields that have a value.
            Assert.Equal(new[] { "Document Details", "Title", "Author", "Link", "ImageCount" }, view.panMain.Controls.OfType<Label>().Where(l => l.Name.StartsWith("Label")).Select(l => l.Text));
            Assert.Equal(4, view.panMain.Controls.OfType<RichTextBox>().Count());
            PictureBox thumb = (PictureBox)Get(view, "Customer_pbThumb");
            Assert.Equal("1", PageOf(thumb.Image));
            // The sender is null here, so this handler must not depend on it.
            Call(view, "Customer_IBtnNext_Click", null, EventArgs.Empty);
            Assert.Equal("2", PageOf(thumb.Image));
            Assert.Equal("2 / 3", ((Label)Get(view, "Customer_ThumbLabel")).Text);

            // Get gives null for the Next field, so without ImageCount the button is never set,
            // yet page 1 still shows.
            frmCustomer_1 noCount = new frmCustomer_1 { ResponseXML = "<root><DOKUMENT><Title>x</Title></DOKUMENT></root>", arProperties = FileUnc(Report), searchwords = new ArrayList(), _DeleteListAtEnd = new ArrayList() };
            noCount.makeInit(ref docType, new Panel());
            Assert.Null(Get(noCount, "Customer_IBtnNext"));
            Assert.Equal("1", PageOf(((PictureBox)Get(noCount, "Customer_pbThumb")).Image));
        }

        // Without an image count the second view leaves Next on and goes on asking the converter for the next page.
        [Fact]
        public void DocumentViewWithoutImageCountKeepsAskingTheConverter()
        {
            frmCustomer_2 view = new frmCustomer_2 { ResponseXML = "<root><DOKUMENT><Title>x</Title></DOKUMENT></root>", arProperties = FileUnc(Report), searchwords = new ArrayList(), _DeleteListAtEnd = new ArrayList() };
            string docType = "";
            view.makeInit(ref docType, new Panel());
            Label pageLabel = (Label)Get(view, "Customer_ThumbLabel");
            // The total reads 0, so the label goes from "1 / 0" to "2 / 0" after one Next, and the
            // picture follows to page 2.
            Assert.Equal("1 / 0", pageLabel.Text);
            Call(view, "Customer_IBtnNext_Click", null, EventArgs.Empty);
            Assert.Equal("2 / 0", pageLabel.Text);
            Assert.Equal("2", PageOf(((PictureBox)Get(view, "Customer_pbThumb")).Image));

            // A FileUNC path that does not exist must leave the picture empty and show the message
            // in lblLoading, with no exception from makeInit.
            frmCustomer_2 missing = new frmCustomer_2 { ResponseXML = "<root><DOKUMENT/></root>", arProperties = FileUnc("/nonexistent.tif"), searchwords = new ArrayList(), _DeleteListAtEnd = new ArrayList() };
            missing.makeInit(ref docType, new Panel());
            Assert.Equal("File not found.", ((Label)Get(missing, "lblLoading")).Text);
            Assert.Null(((PictureBox)Get(missing, "Customer_pbThumb")).Image);
        }

        // Both views find the search words in any case, each in a colour of its own.
        [Fact]
        public void HighlightingFindsTheSearchWords()
        {
            // Both views offer doHighlighting as a static method with the same signature, so one
            // loop runs the same checks on each.
            Func<RichTextBox, ArrayList, bool, bool>[] highlighters = { frmCustomer_1.doHighlighting, frmCustomer_2.doHighlighting };
            foreach (var highlight in highlighters)
            {
                // The first call must lower-case the list in place (REPORT to report, Quarterly to
                // quarterly) and return true, because the text holds both words in another case.
                // The second call reuses that list on a text that holds neither word and must
                // return false.
                ArrayList words = new ArrayList { "REPORT", "Quarterly" };
                Assert.True(highlight(new RichTextBox { Text = "Quarterly report 2005" }, words, true));
                Assert.Equal(new ArrayList { "report", "quarterly" }, words);
                Assert.False(highlight(new RichTextBox { Text = "Anna Berger" }, words, true));
            }
        }

        // Job 2: a link opens with the browser; the second view opens web links only.
        [Fact]
        public void LinksOpenWithTheBrowser()
        {
            // Mono 6.8 hands a link that is no file to no browser (its shell-execute gives up after looking the link up as a
            // program on PATH), so the browser here is a program found under the link's own name.
            string bin = Path.Combine(Path.GetTempPath(), "cf-browser-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(bin, "opened.txt");
            // Path.Combine keeps the slashes of each link, so every script lies in folders built
            // from its link, and it appends its own link to the log when run.
            foreach (string page in new[] { "http:/www.brameria.example/reports/q3.html", "file:/tmp/notes.txt" })
            {
                string path = Path.Combine(bin, page);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "#!/bin/sh\necho \"" + page + "\" >> \"" + log + "\"\n");
                // chmod makes the script runnable, and WaitForExit lets that finish before any
                // link is clicked; the bin folder then goes first on PATH, with ":" as the Unix
                // separator.
                System.Diagnostics.Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            }
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

            // The first view opens the file link and the second view skips it, then opens the web
            // link, so exactly two lines are expected in the log.
            Call(new frmCustomer_1(), "AllRichTextControls_LinkClicked", null, new LinkClickedEventArgs("file:///tmp/notes.txt"));
            Call(new frmCustomer_2(), "AllRichTextControls_LinkClicked", null, new LinkClickedEventArgs("file:///tmp/notes.txt"));
            Call(new frmCustomer_2(), "AllRichTextControls_LinkClicked", null, new LinkClickedEventArgs(Link));
            // The scripts run in processes of their own, so the test polls up to 50 times at 100
            // ms, about 5 seconds, for two lines. Those lines are sorted before the check because
            // the scripts may finish in either order.
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(new[] { "file:/tmp/notes.txt", "http:/www.brameria.example/reports/q3.html" }, File.ReadAllLines(log).OrderBy(l => l));
        }

        static Node ResultNode()
        {
            Filter.Elvavio_ShowThumbs = true;
            // The node text reads like a teaser for a foreign PC, and Customer_Node adds one 66 by
            // 88 red thumb to it.
            Node result = new Node("PC: OTHERPC  File: D:\\Shared\\report.tif   TIFF image   Images: 3") { NodeFont = SystemFonts.DefaultFont };
            Filter.Customer_Node(ref result, Color.Gray, SystemFonts.DefaultFont, Filled(4, 1, Color.White), 1,
                "<root><_g10_body><g10_Thumbs><_g10_Thumb>" + Base64Png(Filled(66, 88, Color.Red)) + "</_g10_Thumb></g10_Thumbs></_g10_body></root>", false);
            return result;
        }

        // Prints through the engine's own handlers onto bitmaps, one per page, as a printer of Letter size with 1 inch margins.
        static List<Bitmap> PrintPages(PrintEngine engine)
        {
            // Calling the engine's non-public begin and page handlers directly prints without a
            // printer or a dialog.
            MethodInfo begin = typeof(PrintEngine).GetMethod("OnBeginPrint", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo page = typeof(PrintEngine).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
            begin.Invoke(engine, new object[] { new PrintEventArgs() });
            List<Bitmap> pages = new List<Bitmap>();
            PrintPageEventArgs e;
            do
            {
                // At 100 pixels an inch, Letter size is 850 by 1100, and 1-inch margins leave the
                // rectangle at (100, 100) that is 650 by 900, so the body ends at y 1000.
                Bitmap b = Filled(850, 1100, Color.White);
                e = new PrintPageEventArgs(Graphics.FromImage(b), new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                page.Invoke(engine, new object[] { e });
                e.Graphics.Dispose();
                pages.Add(b);
                // After each page [pagenum] must equal the number of pages printed so far, so
                // every run has to count from 1 again.
                Assert.Equal(pages.Count.ToString(), engine.ReplaceTokens("[pagenum]"));
            } while (e.HasMorePages && pages.Count < 20);
            return pages;
        }

        /// <summary>
        /// Scans each row from top up to but not including bottom, on every second column from x
        /// 100 to 748, for a pixel whose red value is below 128. Black text counts; the red thumbs
        /// (red 255) and Gray text (red 128) never do.
        /// </summary>
        static bool Inked(Bitmap b, int top, int bottom)
        {
            for (int y = top; y < bottom; y++)
                for (int x = 100; x < 750; x += 2)
                    if (b.GetPixel(x, y).R < 128)
                        return true;
            return false;
        }

        // Job 3: results with their thumb nodes are laid out over pages, each with header, footer and its number.
        [Fact]
        public void PrintLaysTheResultsOverNumberedPages()
        {
            PrintEngine engine = new PrintEngine("BrameRia search: report", "Page [pagenum]");
            engine.AddPrintObject(new OnePrintTextWithFont { TheText = "Results", TheFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold) });
            for (int i = 0; i < 10; i++)
                engine.AddPrintObject(new OnePrintResult { rootnode = ResultNode() });
            List<Bitmap> pages = PrintPages(engine);

            // A heading and ten results fill two pages, and each page must show ink in the header
            // band (y 100 to 120), in the footer band (y 980 to 1000, just above the bottom
            // margin) and in the body from y 140.
            Assert.Equal(2, pages.Count);
            foreach (Bitmap page in pages)
            {
                Assert.True(Inked(page, 100, 120), "header");
                Assert.True(Inked(page, 980, 1000), "footer");
                Assert.True(Inked(page, 140, 300), "body");
            }
            // A second print run starts again at the first result and page 1.
            Assert.Equal(2, PrintPages(engine).Count);
        }

        // A result printed without thumbs takes less room; an object taller than a page still gets a page of its own.
        [Fact]
        public void PrintLeavesOutThumbsOnRequestAndNeverStallsOnATallObject()
        {
            Func<bool, float> height = withThumbs =>
            {
                PrintEngine engine = new PrintEngine("", "");
                PrintElement element = new PrintElement(null);
                new OnePrintResult { rootnode = ResultNode(), withThumbs = withThumbs }.Print(element);
                using (Graphics g = Graphics.FromImage(new Bitmap(10, 10)))
                    return element.CalculateHeight(engine, g);
            };
            // The thumb is 88 pixels tall, so leaving it out is expected to save more than 60 of
            // the measured height.
            Assert.True(height(false) + 60 < height(true));

            PrintEngine tall = new PrintEngine("h", "f");
            // The 2000-pixel image is taller than the 900 of the page body, yet printing must go
            // on: it takes page 1 and the bold node takes page 2.
            tall.AddPrintObject(new OnePrintImage { TheImage = new Bitmap(100, 2000) });
            tall.AddPrintObject(new OnePrintBoldNode { node = new Node("last") { NodeFont = SystemFonts.DefaultFont } });
            Assert.Equal(2, PrintPages(tall).Count);
        }

        // Job 3: the print preview shows the pages (the test closes it once the pages are made).
        [Fact]
        public void PrintPreviewShowsThePages()
        {
            PrintEngine engine = new PrintEngine("BrameRia search: report", "Page [pagenum]");
            for (int i = 0; i < 10; i++)
                engine.AddPrintObject(new OnePrintResult { rootnode = ResultNode() });
            DateTime start = DateTime.Now;
            // A Windows Forms timer ticks on the UI thread, so it keeps running while the modal
            // preview runs its own message loop.
            Timer close = new Timer { Interval = 200 };
            close.Tick += (s, e) =>
            {
                // When [pagenum] reads 2, both pages have been drawn; after 20 seconds the dialog
                // is closed anyway. ToList takes a copy because closing a form changes OpenForms.
                if (engine.ReplaceTokens("[pagenum]") == "2" || DateTime.Now - start > TimeSpan.FromSeconds(20))
                    foreach (Form f in Application.OpenForms.OfType<PrintPreviewDialog>().ToList())
                        f.Close();
            };
            close.Start();
            // The test counts on ShowPreview blocking until the dialog is closed; if the timeout
            // closed it, the check on the page number below fails.
            engine.ShowPreview();
            close.Stop();
            Assert.Equal("2", engine.ReplaceTokens("[pagenum]"));
        }

        // Job 4: the menu hooks leave visible only the entry they keep.
        [Fact]
        public void MenuHooksKeepOnlyTheirEntry()
        {
            Func<ArrayList> panels = () => new ArrayList(Enumerable.Range(0, 16).Select(i => new Panel()).ToArray());
            Func<ArrayList> commands = () => new ArrayList(Enumerable.Range(0, 12).Select(i => new MenuCommand("c" + i)).ToArray());
            // Of 16 panels only index 14 may stay visible, and of 12 commands only index 10; the
            // bool argument differs between the two result hooks without changing that. Each
            // constructor gets fresh lists, so one hook's changes to Visible cannot carry over
            // into the next.
            foreach (ArrayList list in new[] { new CustomActionMenu1(panels(), "").ActionPanels, new CustomActionMenu2(panels(), "").ActionPanels })
                Assert.Equal(new[] { 14 }, Enumerable.Range(0, 16).Where(i => ((Panel)list[i]).Visible));
            foreach (ArrayList list in new[] { new CustomResultMenu1(commands(), "", "", true, "", "", "", "").MenuCommands, new CustomResultMenu2(commands(), "", "", false, "", "", "", "").MenuCommands })
                Assert.Equal(new[] { 10 }, Enumerable.Range(0, 12).Where(i => ((MenuCommand)list[i]).Visible));

            // With 14 panels there is no index 14, so the ArrayList indexer throws
            // ArgumentOutOfRangeException. All 14 panels are hidden by then, so the hook hides the
            // others before it reaches index 14.
            ArrayList few = new ArrayList(Enumerable.Range(0, 14).Select(i => new Panel()).ToArray());
            Assert.Throws<ArgumentOutOfRangeException>(() => new CustomActionMenu1(few, ""));
            Assert.True(few.Cast<Panel>().All(p => !p.Visible));
        }
    }
}
