// Stand-in for the commercial FlexCel library's FlexCel.Core types, which no package registry serves.
// Only the members Rotator's posture export uses; XlsFile (FlexCel.XlsAdapter) does the work with NPOI.
using System;
using NPOI.SS.Util;

namespace FlexCel.Core
{
    public enum THFlxAlignment
    {
        general,
        left
    }

    // A cell format: the number format string and the horizontal alignment.
    public class TFlxFormat
    {
        public string Format;
        public THFlxAlignment HAlignment;
    }

    // A cell address in A1 form, kept 1-based.
    public class TCellAddress
    {
        public TCellAddress(string cellRef)
        {
            CellReference reference = new CellReference(cellRef);
            Row = reference.Row + 1;
            Col = reference.Col + 1;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
    }

    // A spreadsheet; rows and columns are 1-based, formats are referred to by the index AddFormat returns.
    public abstract class ExcelFile
    {
        public abstract void NewFile(int sheetCount);
        public abstract TFlxFormat GetDefaultFormat { get; }
        public abstract int AddFormat(TFlxFormat format);
        public abstract void SetCellValue(int row, int col, object value);
        public abstract void SetCellValue(int row, int col, object value, int XF);
        public abstract int GetColWidth(int col);
        public abstract void SetColWidth(int col, int width);
        public abstract void FreezePanes(TCellAddress cell);
        public abstract void Save(string fileName);
    }
}
