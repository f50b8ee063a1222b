/*
 * Runs the search for one feed on a worker thread. It fetches Feed with a 10-second timeout, loads
 * the response as XML and picks the entry elements. For each word list in UserWord it then builds
 * one hit list and appends it to TrefferList, in UserWord order. It reads Feed, UserWord and
 * deepScan and writes only TrefferList, which is complete only once the method has returned.
 */
using System;
using System.Collections;
using System.Net;
using System.Xml;

namespace BrameRia.ZalreVel.SearchDlg
{
    public partial class AlertSearch
    {
        private partial class Searcher
        {
            /// <summary>
            /// Runs on the worker thread: loads the feed (RSS item or ticker Eintrag entries) and
            /// gives each user one hit list for it, holding the entries whose title contains one of
            /// the user's words, case ignored; deepScan searches the description as well. A feed
            /// that cannot be loaded leaves TrefferList empty.
            /// </summary>
            public void myThreadStarter()
            {
                // Any exception, from the request to the last user, ends the method silently;
                // lists already added stay in TrefferList.
                try
                {
                    XmlDocument xmldoc = new XmlDocument();
                    // With no resolver, no external DTDs or entities are fetched while the feed
                    // loads.
                    xmldoc.XmlResolver = null;
                    WebRequest req = WebRequest.Create(Feed);
                    // Timeout is in milliseconds: 10 seconds for the response.
                    req.Timeout = 10000;
                    // The using block disposes the response, and with it the stream, even when
                    // Load throws.
                    using (WebResponse resp = req.GetResponse())
                    {
                        xmldoc.Load(resp.GetResponseStream());
                    }
                    XmlNodeList eintraege = xmldoc.GetElementsByTagName("item");
                    // The ticker's Eintrag elements are used only when the document has no item
                    // element at all.
                    if (eintraege.Count == 0)
                    {
                        eintraege = xmldoc.GetElementsByTagName("Eintrag");
                    }
                    // Every user gets a list, even an empty one.
                    foreach (OneUserWordList owl in UserWord)
                    {
                        OneTrefferList otl = new OneTrefferList(owl.userName, Feed);
                        foreach (XmlNode eintrag in eintraege)
                        {
                            // Entries are parsed again for each user, so each hit list holds its
                            // own objects.
                            OneEintrag oe = new OneEintrag();
                            oe.title = oe.descr = oe.link = "";
                            // A missing pubDate keeps the current time; an unparsable one leaves
                            // DateTime.MinValue, which TryParse writes on failure.
                            oe.date = DateTime.Now;
                            foreach (XmlNode child in eintrag.ChildNodes)
                            {
                                switch (child.Name)
                                {
                                    // The RSS and ticker child names fill the same fields, and
                                    // other children are ignored. For a repeated child, the last
                                    // one wins.
                                    case "title": case "Text": oe.title = child.InnerText; break;
                                    case "description": case "Tooltip": oe.descr = child.InnerText; break;
                                    case "link": case "Link": oe.link = child.InnerText; break;
                                    case "pubDate": DateTime.TryParse(child.InnerText, out oe.date); break;
                                }
                            }
                            string text = deepScan ? oe.title + " " + oe.descr : oe.title;
                            foreach (string word in owl.wordList)
                            {
                                // This is a substring match: "bank" matches "Banking". An empty
                                // word matches every entry.
                                if (text.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0)
                                {
                                    otl.EintragList.Add(oe);
                                    // The break adds an entry once, however many words match.
                                    break;
                                }
                            }
                        }
                        TrefferList.Add(otl);
                    }
                }
                catch { }
            }
        }
    }
}
