// Stand-in for the commercial FlexCel library's FlexCel.XlsAdapter.XlsFile, which no package registry
// serves. It writes a real Excel 97-2003 (.xls) workbook through NPOI's HSSF: formats become cell
// styles, numbers and strings keep their types and dates are stored as date numbers.
using System;
using System.IO;
using FlexCel.Core;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace FlexCel.XlsAdapter
{
    public class XlsFile : ExcelFile
    {
        // HSSF gives new cells this style, the workbook's "Normal" cell format.
        private const short DefaultXF = 0x0F;

        private HSSFWorkbook workbook;
        private ISheet sheet;

        // The export passes true (overwrite); nothing else is called with it.
        public XlsFile(bool allowOverwritingFiles)
        {
        }

        public override void NewFile(int sheetCount)
        {
            workbook = new HSSFWorkbook();
            for (int i = 1; i <= sheetCount; i++)
                workbook.CreateSheet("Sheet" + i);
            sheet = workbook.GetSheetAt(0);
        }

        public override TFlxFormat GetDefaultFormat
        {
            get
            {
                ICellStyle style = workbook.GetCellStyleAt(DefaultXF);
                TFlxFormat format = new TFlxFormat();
                format.Format = style.GetDataFormatString();
                format.HAlignment = style.Alignment == HorizontalAlignment.Left ? THFlxAlignment.left : THFlxAlignment.general;
                return format;
            }
        }

        public override int AddFormat(TFlxFormat format)
        {
            ICellStyle style = workbook.CreateCellStyle();
            style.DataFormat = workbook.CreateDataFormat().GetFormat(format.Format);
            style.Alignment = format.HAlignment == THFlxAlignment.left ? HorizontalAlignment.Left : HorizontalAlignment.General;
            return style.Index;
        }

        public override void SetCellValue(int row, int col, object value)
        {
            ICell cell = GetCell(row, col);
            if (value is string)
                cell.SetCellValue((string)value);
            else if (value is DateTime)
                cell.SetCellValue((DateTime)value);
            else
                cell.SetCellValue(Convert.ToDouble(value));
        }

        public override void SetCellValue(int row, int col, object value, int XF)
        {
            SetCellValue(row, col, value);
            GetCell(row, col).CellStyle = workbook.GetCellStyleAt((short)XF);
        }

        // Widths are in 1/256 of a character, as HSSF keeps them.
        public override int GetColWidth(int col)
        {
            return sheet.GetColumnWidth(col - 1);
        }

        public override void SetColWidth(int col, int width)
        {
            sheet.SetColumnWidth(col - 1, width);
        }

        // Rows above and columns left of the cell stay in view.
        public override void FreezePanes(TCellAddress cell)
        {
            sheet.CreateFreezePane(cell.Col - 1, cell.Row - 1);
        }

        public override void Save(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                workbook.Write(stream);
        }

        private ICell GetCell(int row, int col)
        {
            IRow r = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            return r.GetCell(col - 1) ?? r.CreateCell(col - 1);
        }
    }
}
