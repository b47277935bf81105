/*
 * Turns a two-dimensional string array into a one-sheet spreadsheet file. The rows lambda renders
 * the cells for either format, every cell as text with XML escaping. The extension of the file
 * name picks the output: a single SpreadsheetML 2003 XML file, or a zip package holding the five
 * parts an .xlsx needs. Any exception is caught and reported as false.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 导出Excel: writes a table of texts (row 0 the headers) as one sheet, an Excel 2003 XML
    /// workbook for .xls and an Office Open XML workbook for .xlsx.
    /// </summary>
    public static class ExcelCenter
    {
        /// <summary>
        /// Returns false when the file cannot be written. keepOld keeps an existing file (nothing is written).
        /// </summary>
        public static bool SaveDataToExcelByConn(string fileName, string[,] data, bool keepOld, string sheetName)
        {
            try
            {
                // This early return also gives false, the same result as a failed write.
                if (keepOld && File.Exists(fileName)) return false;
                // Argument 1 gives the 2003 Row/Cell markup; 0 gives the .xlsx row markup, with r
                // numbered from 1. Null cells become empty text. Example: a 2 × 3 array gives two
                // rows of three cells, the header row first.
                Func<int, string> rows = sheetIs2003 => string.Concat(Enumerable.Range(0, data.GetLength(0)).Select(r =>
                    (sheetIs2003 == 1 ? "<Row>" : string.Format("<row r=\"{0}\">", r + 1)) +
                    string.Concat(Enumerable.Range(0, data.GetLength(1)).Select(c => sheetIs2003 == 1
                        ? "<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(data[r, c] ?? "") + "</Data></Cell>"
                        : "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(data[r, c] ?? "") + "</t></is></c>")) +
                    (sheetIs2003 == 1 ? "</Row>" : "</row>")));
                // Any name not ending in .xlsx, in any letter case, gets the 2003 XML format,
                // written as UTF-8 with a byte order mark.
                if (!fileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    File.WriteAllText(fileName, "<?xml version=\"1.0\"?><?mso-application progid=\"Excel.Sheet\"?>" +
                        "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">" +
                        "<Worksheet ss:Name=\"" + SecurityElement.Escape(sheetName) + "\"><Table>" + rows(1) + "</Table></Worksheet></Workbook>", Encoding.UTF8);
                    return true;
                }
                // File.Create overwrites an existing file. Disposing the archive closes the file
                // and writes the zip directory.
                using (var zip = new ZipArchive(File.Create(fileName), ZipArchiveMode.Create))
                {
                    Action<string, string> add = (name, xml) =>
                    {
                        // Each entry's writer is disposed before the next entry is created,
                        // because an archive in Create mode allows only one open entry at a time.
                        // The parts are written as UTF-8 without a byte order mark.
                        using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                            w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
                    };
                    const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
                    // The content-types, root relationship, workbook, workbook relationship and
                    // sheet parts refer to each other by path and by rId1. Changing one path means
                    // changing its references too.
                    add("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                        "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                        "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                        "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                    add("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                    add("xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"" + SecurityElement.Escape(sheetName) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                    add("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                    add("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + rows(0) + "</sheetData></worksheet>");
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
