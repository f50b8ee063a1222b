/*
 * Stores one ticker channel as a mutable struct, and its constructor gives each field besides Name
 * a default.
 */
namespace BrameRia.ZalreVel.SearchDlg {
    public struct OneTickerChannel {
        public string Name;
        public string Link;
        public bool Aktive;
        public short x;
        public short y;

        public OneTickerChannel(string Name) {
            this.Name = Name;
            this.Link = "";
            this.Aktive = false;
            // x and y both start at -1, not at the 0 the type would default to.
            this.x = -1;
            this.y = -1;
        }
    }
}
