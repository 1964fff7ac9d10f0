/*
 * Moves list-view items between a working list and a ContainerListView, matching items only by
 * their Text.
 */
using SelroTro.Komponenty.TreeList;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.RemanentRynek.Helpers
{
    public static class CollectionsModification
    {
        public static void RemovePositionFromList(ref List<ContainerListViewItem> tempSource, ContainerListViewSelectedItemCollection selected)
        {
            // Removes every entry whose text equals any selected item's text, duplicates included,
            // and replaces the caller's variable with the new list through ref.
            tempSource = tempSource.Where(w => !selected.Any(a => a.Text == w.Text)).ToList();
        }

        public static void AddPositionToList(ref List<ContainerListViewItem> tempSource, ContainerListViewSelectedItemCollection selected)
        {
            // Appends the selected items as they are, with no check for texts already present.
            tempSource.AddRange(selected);
        }

        public static void AddPositionToList(ref ContainerListView source, List<ContainerListViewItem> tempSource)
        {
            // New ContainerListViewItem objects carrying only the text are added, never the
            // working items themselves. An empty view takes every entry, duplicates included.
            if (source.Items.Count == 0)
            {
                foreach (var item in tempSource)
                {
                    source.Items.Add(new ContainerListViewItem(item.Text));
                }
            }
            else
            {
                List<string> alreadyInList = new List<string>();

                foreach (var item in tempSource)
                {
                    foreach (ContainerListViewItem containerListViewItem in source.Items)
                    {
                        if (item.Text == containerListViewItem.Text)
                        {
                            alreadyInList.Add(item.Text);
                        }
                    }
                }

                // Only texts not already in the view are added: view {A} and working list {A, B}
                // add just B.
                foreach (var item in tempSource.Where(w => !alreadyInList.Any(a => a == w.Text)).ToList())
                {
                    source.Items.Add(new ContainerListViewItem(item.Text));
                }
            }
        }
    }
}
