/*
 * Extension methods that expand property-grid rows after an object is shown. ExpandGroupName opens
 * category rows with a given label under the selected row. ExpandItemWithInitialExpandedAttribute
 * starts at the selected row's parent and walks the whole tree depth-first, opening expandable
 * property rows whose value's type carries PropertyGridInitialExpanded(true). Both read
 * SelectedGridItem, so a grid with nothing selected makes them throw.
 */
using System.Windows.Forms;

namespace FenveVik.Controls
{
    public static class PropertyGridExtension
    {
        public static void ExpandGroupName(this PropertyGrid propertyGrid, string groupName)
        {
            // Only direct children of the selected row are checked, and every category with a
            // matching label is expanded.
            foreach (GridItem item in propertyGrid.SelectedGridItem.GridItems)
            {
                if (item != null && item.GridItemType == GridItemType.Category && item.Label == groupName)
                {
                    item.Expanded = true;
                }
            }
        }

        public static void ExpandItemWithInitialExpandedAttribute(this PropertyGrid propertyGrid)
        {
            // Starting from the parent covers the selected row and all its siblings.
            foreach (GridItem item in propertyGrid.SelectedGridItem.Parent.GridItems)
            {
                ExpandItemWithInitialExpandedAttribute(propertyGrid, item);
            }
        }

        private static void ExpandItemWithInitialExpandedAttribute(PropertyGrid propertyGrid, GridItem gridItem)
        {
            if (gridItem != null)
            {
                if (gridItem.GridItemType == GridItemType.Property)
                {
                    if (gridItem.Expandable)
                    {
                        // The attribute is read from the runtime type of the row's value, without
                        // looking at base classes.
                        object[] objAttributes = gridItem.Value.GetType().GetCustomAttributes(typeof(PropertyGridInitialExpandedAttribute), false);
                        if (objAttributes.Length > 0)
                        {
                            if (((PropertyGridInitialExpandedAttribute)objAttributes[0]).InitialExpanded == true)
                            {
                                gridItem.Expanded = true;
                            }
                        }
                    }
                }
                // Children are visited whether or not this row was expanded, so nested groups
                // inside categories are reached too.
                foreach (GridItem item in gridItem.GridItems)
                {
                    ExpandItemWithInitialExpandedAttribute(propertyGrid, item);
                }
            }
        }
    }
}
