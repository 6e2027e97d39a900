/*
 * Records one difference found between two loaded sheets. Each factory copies the sender's current
 * sheet index and name at creation time, so it must be called while the sender's worker still
 * points at the compared sheet. Values and paired coordinates are stored in document order: slot 0
 * holds document Number 1 and slot 1 holds the other, whichever document is the sender. Callers
 * may therefore pass their pair in either order.
 */
namespace ObmeVio.Excel.Comparer
{
    public class DiffItem
    {
        public DiffTypeEnum DiffType;        
        public DocumentItem Document;
        public string Address;
        public int SheetIndex;
        public string SheetName;
                
        public string Header; //Колонка, для DiffType: Cell.
        
        public object[] Values;
        /// <summary>
        /// The layout depends on DiffType: {row, col} for Cell, {row in document 1, row in document
        /// 2, col} for AddressCell, and {row} for Row.
        /// </summary>
        public int[] Coords;

        public static DiffItem CreateCellType(DocumentItem sender, int row, int col, object value1, object value2, string header)
        {
            DiffItem result = new DiffItem();
            result.DiffType = DiffTypeEnum.Cell;
            result.Document = sender;
            result.SheetIndex = sender.excel.SheetIndex;
            result.SheetName = sender.excel.SheetName;
            result.Header = header;

            result.Coords = new int[] { row, col };
            if (sender.Number == 1)
            {
                result.Values = new object[] {value1, value2};    
            }
            else
            {
                result.Values = new object[] { value2, value1 };    
            }
            

            return result;
        }

        public static DiffItem CreateAddressCellType(DocumentItem sender, string address, int row1, int row2, int col, object value1, object value2, string header)
        {
            DiffItem result = new DiffItem();
            result.DiffType = DiffTypeEnum.AddressCell;
            result.Document = sender;
            result.SheetIndex = sender.excel.SheetIndex;
            result.SheetName = sender.excel.SheetName;
            result.Header = header;

            result.Address = address;
            if (sender.Number == 1)
            {
                result.Coords = new int[] { row1, row2, col };
                result.Values = new object[] { value1, value2 };
            }
            else 
            {
                result.Coords = new int[] { row2, row1, col };
                result.Values = new object[] { value2, value1 };
            }
            

            return result;
        }

        /// <summary>
        /// A Row item means the row exists only in the sender's sheet, and Document tells which
        /// side owns it.
        /// </summary>
        public static DiffItem CreateRowType(DocumentItem sender, int row)
        {
            DiffItem result = new DiffItem();
            result.DiffType = DiffTypeEnum.Row;
            result.Document = sender;
            result.SheetIndex = sender.excel.SheetIndex;
            result.SheetName = sender.excel.SheetName;

            result.Coords = new int[] { row };
                        
            return result;
        }
    }
}
