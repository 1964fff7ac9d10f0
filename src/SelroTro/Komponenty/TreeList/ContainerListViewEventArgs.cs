using System;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>
    /// Which grid lines the list draws. The inner ListView can only draw all of them or none, so
    /// any value other than None turns them on.
    /// </summary>
    public enum GridLines
    {
        None,
        Vertical,
        Both
    }

    public delegate void ContainerListViewEventHandler(object sender, ContainerListViewEventArgs e);

    /// <summary>
    /// Arguments of ColumnClick: the column whose header was clicked.
    /// </summary>
    public class ContainerListViewEventArgs : EventArgs
    {
        public ContainerListViewEventArgs(ContainerListViewColumnHeader columnHeader)
        {
            ColumnHeader = columnHeader;
        }

        public ContainerListViewColumnHeader ColumnHeader { get; private set; }
    }

    public delegate void StronaEventHandler(object sender, StronaEventArgs e);

    /// <summary>
    /// Arguments of ZmianaStrony: the key that asked for another page (Down, Next, Up, Prior,
    /// Home or End).
    /// </summary>
    public class StronaEventArgs : EventArgs
    {
        public StronaEventArgs(Keys klawisz)
        {
            Klawisz = klawisz;
        }

        public Keys Klawisz { get; private set; }
    }
}
