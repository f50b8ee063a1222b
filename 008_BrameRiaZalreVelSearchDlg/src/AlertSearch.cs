/*
 * Searches a list of feeds for each user's words, one feed at a time, and reports the results
 * through events. The constructors take shallow copies of the feed and user-word lists.
 * startSearch runs a Searcher for the first feed on a low-priority background thread. A WinForms
 * timer then polls every three seconds. Once the current thread has ended, the timer moves that
 * feed's non-empty hit lists into TrefferList, raises TrefferChanged, and starts the next feed;
 * after the last feed it raises SearchFinished. The timer, thread, searcher and position are
 * shared state that startWithNewWords and stop tear down.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;

namespace BrameRia.ZalreVel.SearchDlg
{
    /// <summary>
    /// Pairs a user name with that user's words; the constructor stores the ArrayList reference
    /// without copying it.
    /// </summary>
    public struct OneUserWordList
    {
        public string userName;
        public ArrayList wordList;

        public OneUserWordList(string _userName, ArrayList _wordList)
        {
            userName = _userName;
            wordList = _wordList;
        }
        

    }
    /// <summary>
    /// Holds the hits for one user in one feed; EintragList starts empty and is filled outside this
    /// struct.
    /// </summary>
    public struct OneTrefferList
    {
        public string user;
        public string feed;
        public ArrayList EintragList;

        public OneTrefferList(string _user, string _feed)
        {
            user = _user;
            feed = _feed;
            EintragList = new ArrayList();
        }
    }

    public partial class AlertSearch
    {
        public ArrayList FeedList;
        public ArrayList UserWordList;
        public ArrayList TrefferList;
        /// <summary>
        /// Raised at most once per feed, and only when that feed produced at least one hit list
        /// with entries.
        /// </summary>
        public event TrefferChangedHandler TrefferChanged;
        protected virtual void OnTrefferChanged(SearchEventArgs e)
        {
            if (TrefferChanged != null)
            {
                TrefferChanged(this, e);
            }
        }
        public delegate void TrefferChangedHandler(object sender, SearchEventArgs e);
        public event SearchFinishedHandler SearchFinished;
        protected virtual void OnSearchFinished(EventArgs e)
        {
            if (SearchFinished != null)
            {
                SearchFinished(this, e);
            }
        }
        public delegate void SearchFinishedHandler(object sender, EventArgs e);
        public class SearchEventArgs : EventArgs
        {
            public readonly string feed;
            public SearchEventArgs(string _feed)
            {
                feed = _feed;
            }
        }
        bool deepScan;
        private bool instantStart;
        public bool running;
        /// <summary>
        /// Clone makes shallow copies, so adding or removing items in the caller's lists later does
        /// not change what is searched, though the elements are shared. The search starts only when
        /// instantStart is set and at least one user-word entry exists.
        /// </summary>
        public AlertSearch(ArrayList _FeedList, ArrayList _UserWordList, bool _instantStart, bool _deepScan)
        {
            this.instantStart = _instantStart;
            this.deepScan = _deepScan;
            FeedList = (ArrayList)_FeedList.Clone();
            UserWordList = (ArrayList)_UserWordList.Clone();
            TrefferList = new ArrayList();
            running = false;
            position = 0;
            if (instantStart && UserWordList.Count > 0) { this.startSearch(); }
        }
        public AlertSearch(ArrayList _FeedList, ArrayList _UserWordList, bool _instantStart)
        {
            this.instantStart = _instantStart;
            this.deepScan = false;
            FeedList = (ArrayList)_FeedList.Clone();
            UserWordList = (ArrayList)_UserWordList.Clone();
            TrefferList = new ArrayList();
            position = 0;
            if (instantStart && UserWordList.Count > 0)
            {
                this.startSearch();
            }
        }
        /// <summary>
        /// With this form the search always starts at once when user words exist, and deep scanning
        /// is off.
        /// </summary>
        public AlertSearch(ArrayList _FeedList, ArrayList _UserWordList)
        {
            this.instantStart = true;
            this.deepScan = false;
            FeedList = (ArrayList)_FeedList.Clone();
            UserWordList = (ArrayList)_UserWordList.Clone();
            TrefferList = new ArrayList();
            position = 0;
            if (instantStart && UserWordList.Count > 0)
            {
                this.startSearch();
            }
        }

        /// <summary>
        /// The search always begins at FeedList[0]. An empty FeedList throws inside the try, and
        /// the catch leaves running false with no timer started.
        /// </summary>
        private void startSearch()
        {
            if (UserWordList.Count > 0)
            {
                try
                {
                    running = true;
                    searcher = new Searcher((string)FeedList[0], UserWordList,deepScan);
                    searchThread = new Thread(new ThreadStart(searcher.myThreadStarter));
                    searchThread.Priority = ThreadPriority.Lowest;
                    searchThread.IsBackground = true;
                    searchThread.Start();
                    timer = new System.Windows.Forms.Timer();
                    // A new feed starts only on a tick after the previous thread has ended, so
                    // each feed takes at least one 3000 ms interval. For example, four feeds need
                    // at least about 12 seconds before SearchFinished.
                    timer.Interval = 3000;
                    timer.Tick += new EventHandler(timer_Tick);
                    timer.Start();
                }
                catch
                {
                    running = false;
                }
            }
        }

        /// <summary>
        /// The try covers the case where no timer or thread exists yet. Clearing and replacing
        /// UserWordList only affects this object's own copy, and the search restarts from the first
        /// feed with an empty TrefferList.
        /// </summary>
        public void startWithNewWords(ArrayList _UserWordList)
        {
            try
            {
                timer.Stop();
                timer.Dispose();
                searchThread.Abort();
            }
            catch { }
            position = 0;
            TrefferList.Clear();
            UserWordList.Clear();
            UserWordList = (ArrayList)_UserWordList.Clone();
            startSearch();
        }
        /// <summary>
        /// Each teardown step has its own try, so a missing timer does not prevent the thread from
        /// being aborted. The timer is stopped but not disposed here.
        /// </summary>
        public void stop()
        {
            try
            {

                timer.Stop();
            }
            catch { }
            try
            {
                searchThread.Abort();
            }
            catch { }
            running = false;
        }
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Holds the index into FeedList of the feed currently being searched; it also supplies the
        /// feed string for SearchEventArgs.
        /// </summary>
        private int position;
        void timer_Tick(object sender, EventArgs e)
        {
            // While the worker thread is alive, a tick does nothing.
            if (!searchThread.IsAlive)
            {
                try
                {                    
                    int aktiv=0;
                    for (int i = 0; i < searcher.TrefferList.Count; i++)
                    {
                        // Only lists with entries are kept, and TrefferList accumulates across
                        // feeds. For example, if a searcher returns three lists and one has
                        // entries, aktiv is 1 and the event fires for that feed.
                        if (((OneTrefferList)searcher.TrefferList[i]).EintragList.Count > 0)
                        {
                            this.TrefferList.Add(searcher.TrefferList[i]);
                            aktiv++;
                        }
                    }
                    if (aktiv > 0)
                    {
                        this.OnTrefferChanged(new SearchEventArgs((string)FeedList[position]));
                    }
                    ++position;
                    // For example, with two feeds the first finished tick moves position from 0 to
                    // 1 and starts feed 1; the next finished tick makes position 2, which equals
                    // Count, so the search ends.
                    if (position == FeedList.Count)
                    {
                        this.OnSearchFinished(new EventArgs());
                        running = false;
                        timer.Stop();
                        timer.Dispose();
                        
                    }
                    else
                    {
                        searcher = new Searcher((string)FeedList[position], UserWordList,deepScan);
                        searchThread = new Thread(new ThreadStart(searcher.myThreadStarter));
                        searchThread.Priority = ThreadPriority.Lowest;
                        searchThread.IsBackground = true;
                        searchThread.Start();
                    }
                }
                catch { }
            }
        }
        private Thread searchThread;
        private Searcher searcher;
        private partial class Searcher
        {
            private string Feed;
            private ArrayList UserWord;
            public ArrayList TrefferList;
            private bool deepScan;
            public Searcher(string _Feed, ArrayList _UserWord,bool _deepScan)
            {
                this.deepScan = _deepScan;
                this.Feed = _Feed;
                UserWord = (ArrayList)_UserWord.Clone(); 
                TrefferList = new ArrayList();
            }
        }

    }
    public struct OneEintrag
    {
        public string title;
        public string descr;
        public string link;
        public DateTime date;
    }
}
