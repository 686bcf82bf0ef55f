/*
 * Reads Excel workbooks into DataSets, writes the first table of a DataSet back to a workbook,
 * builds a fixed inspection-report template, ends Excel processes, and appends lines to a daily
 * text log. The Excel constructor checks the registered OLE DB providers once and keeps
 * connection-string prefix and suffix pairs. LoadExcelToDataSet uses the Jet pair for ".xls" and
 * the ACE pair for any other extension. When the needed pair is missing, it falls back to
 * LoadExcelToDataSetA, which reads through Excel COM interop. Each COM method starts its own Excel
 * Application and calls Quit in a finally block, and the row loops report progress through
 * MDIParent.g_FormMain.updateProcessBar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;


namespace UDRCSystem
{

    /// <summary>
    /// Construct an instance before calling LoadExcelToDataSet, because the provider strings it
    /// needs are chosen in the constructor.
    /// </summary>
    class Excel
    {
        //读取EXCEL文件：*xlsx
        private string Provider_Jet_OleDb4;//EXCEL97-2007
        /// <summary>
        /// Both Jet strings stay null unless a Jet 4.0 provider is registered, and
        /// LoadExcelToDataSet treats null as the signal to use the COM reader for ".xls".
        /// </summary>
        private string Property_Jet_OleDb4;

        /// <summary>
        /// These hold the ACE pair picked from the arrays below, or stay null when no ACE version
        /// was found.
        /// </summary>
        private string Provider_Ace_OleDb = null;//EXCEL2007以上
        private string Property_Ace_OleDb = null;

        /// <summary>
        /// Slots are ranked by preference: index 0 holds ACE 16.0, then 14.0, 12.0 and 10.0, and
        /// index 4 holds ACE 8.0. A slot is filled only if that version is registered.
        /// </summary>
        string[] Provider_Ace_OleDbs = new string[5];
        string[] Property_Ace_OleDbs = new string[5];
        /// <summary>
        /// Kill uses this Win32 call to turn Excel's main window handle into a process id.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        public Excel()
        {

            // The root enumerator returns one row for each OLE DB provider registered on the
            // machine.
            System.Data.OleDb.OleDbDataReader reader = System.Data.OleDb.OleDbEnumerator.GetRootEnumerator();

            List<string> providerList = new List<string>();
            while (reader.Read())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Each row's columns are matched by name, and only the SOURCES_NAME value is
                    // kept.
                    if(reader.GetName(i)== "SOURCES_NAME")
                    {
                        providerList.Add(reader.GetValue(i).ToString());
                    }
                }

            }

            reader.Close();

            for(int i=0;i<providerList.Count;i++)
            {
                // Matching is a case-insensitive substring test, so "Microsoft.ACE.OLEDB.12.0"
                // fills slot 2. The checks are independent, so several slots can be filled from
                // one scan.
                if(providerList[i].IndexOf("Jet.OLEDB.4.0", System.StringComparison.OrdinalIgnoreCase)>=0)
                {
                    Provider_Jet_OleDb4 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
                    // HDR=YES makes the first sheet row supply the column names. IMEX=1 opens the
                    // sheet in import mode.
                    Property_Jet_OleDb4 = ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                }

                if (providerList[i].IndexOf("Ace.OLEDB.16.0", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    Provider_Ace_OleDbs[0] = "Provider=Microsoft.ACE.OLEDB.16.0;Data Source=";
                    Property_Ace_OleDbs[0] = ";Extended Properties='Excel 12.0;HDR=YES;IMEX=1'";
                }

                if (providerList[i].IndexOf("ACE.OLEDB.14.0", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    Provider_Ace_OleDbs[1] = "Provider=Microsoft.Ace.OLEDB.14.0;Data Source=";
                    Property_Ace_OleDbs[1] = ";Extended Properties=\"Excel 12.0;HDR=YES;IMEX=1\"";
                }

                if (providerList[i].IndexOf("ACE.OLEDB.12.0", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    Provider_Ace_OleDbs[2] = "Provider=Microsoft.Ace.OLEDB.12.0;Data Source=";
                    Property_Ace_OleDbs[2] = ";Extended Properties=\"Excel 12.0;HDR=YES;IMEX=1\"";
                }

                if (providerList[i].IndexOf("ACE.OLEDB.10.0", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    Provider_Ace_OleDbs[3] = "Provider=Microsoft.Ace.OLEDB.10.0;Data Source=";
                    Property_Ace_OleDbs[3] = ";Extended Properties=\"Excel 10.0;HDR=YES;IMEX=1\"";
                }

                if (providerList[i].IndexOf("ACE.OLEDB.8.0", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    Provider_Ace_OleDbs[4] = "Provider=Microsoft.Ace.OLEDB.8.0;Data Source=";
                    Property_Ace_OleDbs[4] = ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                }


            }

            // The lowest filled index wins, so the newest registered version is preferred. For
            // example, if both 12.0 and 16.0 are found, index 0 (16.0) is used.
            for(int i=0;i<Provider_Ace_OleDbs.Length;i++)
            {
                if (Provider_Ace_OleDbs[i]!=null)
                {
                    Provider_Ace_OleDb = Provider_Ace_OleDbs[i];
                    Property_Ace_OleDb = Property_Ace_OleDbs[i];
                    
                    break;
                }
            }


        }
        /// <summary>
        /// Returns one DataTable per worksheet, each named after its sheet. It returns null for a
        /// path with no extension, and OLE DB errors are passed on to the caller.
        /// </summary>
        public DataSet LoadExcelToDataSet(string filePath)
        {
            string strConnection = "";


            string ExtStr = System.IO.Path.GetExtension(filePath);
            if (System.String.IsNullOrEmpty(ExtStr)) return null;

            // The comparison is case-sensitive, so ".XLS" takes the ACE branch.
            if (ExtStr == ".xls")
            {
                if (Provider_Jet_OleDb4 == null)
                {
                    return LoadExcelToDataSetA(filePath);
                }
                // The result is prefix + path + suffix, for example
                // "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=book.xls;Extended Properties=...".
                strConnection = Provider_Jet_OleDb4 + filePath + Property_Jet_OleDb4;
            }
            else                 //*.xlsx
            {
                if (Provider_Ace_OleDb == null)
                {
                    return LoadExcelToDataSetA(filePath);
                }
                strConnection = Provider_Ace_OleDb + filePath + Property_Ace_OleDb;
            }


            string sSheetQuery = "Select * FROM [{0}]";


            OleDbConnection oleDbConnection = null;
            OleDbDataAdapter oleDbDataAdapter = null;
            System.Data.DataTable dtsourceTable = null;
             DataSet ds = null;
            try
            {
                oleDbConnection = new OleDbConnection(strConnection);
                oleDbConnection.Open();
                ds = new DataSet();
                
                string sSheetName = "";
                // Restricting the fourth column to "TABLE" limits the schema rows to sheet and
                // range tables.
                dtsourceTable = oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
                oleDbDataAdapter = new OleDbDataAdapter();

                for (int i = 0; i < dtsourceTable.Rows.Count; i++)//sheet
                {
                    sSheetName = (string)dtsourceTable.Rows[i]["TABLE_NAME"];

                    // Sheet tables end in "$", possibly inside quotes. "'Data$'" loses its quotes,
                    // ends with "$", and is kept, while a name such as "Sheet1$Print_Area" is
                    // skipped. Names with no "$" at all are kept.
                    if(sSheetName.Contains("$")&&!sSheetName.Replace("'", "").EndsWith("$"))
                    {

                        continue;
                    }

                    // The name goes inside brackets, giving for example "Select * FROM [Sheet1$]".
                    oleDbDataAdapter.SelectCommand = new OleDbCommand(string.Format(sSheetQuery, sSheetName), oleDbConnection);
                    DataSet dsItem = new DataSet();
                    oleDbDataAdapter.Fill(dsItem, sSheetName);
                    // A DataTable can belong to only one DataSet, so the filled table, named after
                    // its sheet, is copied out of dsItem before being added to ds.
                    ds.Tables.Add(dsItem.Tables[0].Copy());
                }

            }
            finally
            {
                //关闭连接
                if (oleDbConnection != null && oleDbConnection.State == ConnectionState.Open)
                {
                    // Cleanup happens only when the connection reached the Open state.
                    oleDbConnection.Close();
                    if (oleDbDataAdapter != null) oleDbDataAdapter.Dispose();
                    oleDbConnection.Dispose();
                }
            }
            return ds;
        }

        /// <summary>
        /// Reads only the first worksheet through COM. Row 1 gives the column names, every column
        /// is typed string, and each later used row becomes a DataRow.
        /// </summary>
        public DataSet LoadExcelToDataSetA(string filePath)
        {
            string ExtStr = System.IO.Path.GetExtension(filePath);
            if (System.String.IsNullOrEmpty(ExtStr)) return null;


            
            DataSet DS = null;
            var excelApp = new Application();
            try
            {
                Workbook workBook = excelApp.Workbooks.Open(filePath,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing);
                object unknow = Type.Missing;

                // Excel collections are 1-based, so index 1 is the first sheet.
                Worksheet workSheet = (Worksheet)workBook.Sheets[1];

                DS = new DataSet();
                DS.Tables.Add();

                for (int i = 0; i < workSheet.UsedRange.Columns.Count; ++i)
                {

                    Range rng = (Range)workSheet.Cells[1, i + 1];
                    DS.Tables[0].Columns.Add(rng.get_Value(Type.Missing), typeof(string));
                 
                }

                // Starting at m = 2 skips the header row. The progress bar receives the sheet row
                // number, so 100 used rows report the values 2 to 100.
                for (int m = 2; m <= workSheet.UsedRange.Rows.Count; ++m)
                {
                    DataRow dr = DS.Tables[0].NewRow();
                    for (int n = 0; n < workSheet.UsedRange.Columns.Count; n++)
                    {
                        Range rng = (Range)workSheet.Cells[m, n + 1]; //[row,col]  
                        dr[n] = rng.get_Value(Type.Missing);
                    }
                    DS.Tables[0].Rows.Add(dr);

                    MDIParent.g_FormMain.updateProcessBar(m);
                }

                workBook.Close(unknow, unknow, unknow);
            }
            finally
            {
                // Quit runs even when reading fails, but the workbook Close above is then skipped.
                excelApp.Quit();
            }


            return DS;
        }

        /// <summary>
        /// Writes only ds.Tables[0], after deleting any existing file at the path. It returns true
        /// on success, and failures surface as exceptions.
        /// </summary>
        public bool SaveToExcelFile(DataSet ds, string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var ExcelApp = new Application();

            try
            {
                Workbook BookObj = ExcelApp.Workbooks.Add(Missing.Value);

                object unknow = Type.Missing;

                Worksheet worksheet = (Worksheet)BookObj.Sheets[1];
                for (int i = 0; i < ds.Tables[0].Columns.Count; ++i)
                {
                    // Headers go in row 1. DataTable row m, column n is written to cell (m + 2, n
                    // + 1), so the first data row lands in sheet row 2.
                    worksheet.Cells[1, i + 1] = ds.Tables[0].Columns[i].ColumnName;

                }

                for (int m = 0; m < ds.Tables[0].Rows.Count; ++m)
                {
                    for (int n = 0; n < ds.Tables[0].Columns.Count; n++)
                    {
                        worksheet.Cells[m + 2, n + 1] = ds.Tables[0].Rows[m][n];
                    }

                    // The zero-based row index is reported here, whereas the reader reports sheet
                    // row numbers.
                    MDIParent.g_FormMain.updateProcessBar(m);
                }

                // The workbook is saved in exclusive access mode, and the other arguments keep
                // Excel's defaults.
                BookObj.SaveAs(
                    filePath, unknow, unknow, unknow, unknow, unknow, XlSaveAsAccessMode.xlExclusive, unknow, unknow, unknow, unknow, unknow);

                BookObj.Close(unknow, unknow, unknow);
            }
            finally
            {
                ExcelApp.Quit();
            }

            return true;

        }

        /// <summary>
        /// Given an Application, this ends the process that owns its window and returns true. Given
        /// null, it ends every process named "excel" and returns whether any were found.
        /// </summary>
        public static bool Kill(Application excel)
        {
            if (excel != null)
            {
                //创建一个指向非托管对象的指针
                IntPtr excelBaseIntPrt = new IntPtr(excel.Hwnd);
                //声明一个变量用于存储Excel进程的ID
                int processID = 0;
                //获取相关的进程ID到processID变量中
                GetWindowThreadProcessId(excelBaseIntPrt, out processID);

                //通过进程ID获取进程，并使用kill静态方法杀死进程
                System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(processID);
                process.Kill();

                return true;
            }
            else//若excel为空，杀掉所有excel进程
            {
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("excel");
                foreach (var process in processes)
                {
                    process.Kill();
                }

                // False means no process named "excel" was running.
                if (processes.Count() > 0) return true;
                else return false;
            }

        }

        /// <summary>
        /// Does nothing if the file already exists, so an existing template is never overwritten.
        /// </summary>
        public static void createReportTemplate(string filePath)
        {
            if (File.Exists(filePath))
            {
                return;

            }


            var ExcelApp = new Application();

            try
            {
                Workbook BookObj = ExcelApp.Workbooks.Add(Missing.Value);

                object unknow = Type.Missing;

                Worksheet worksheet = (Worksheet)BookObj.Sheets[1];

                // Merging A1:F1 gives a title row as wide as the six column headings written in
                // row 11.
                Range usedRange = worksheet.get_Range("A1", "F1");
                usedRange.Merge(0);
                usedRange.Value2 = "首件检测报告";
                usedRange.RowHeight = 45;
                usedRange.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                usedRange.VerticalAlignment = XlVAlign.xlVAlignCenter;

                usedRange.Font.Bold = true;
                usedRange.Font.Size = 22;

                //检测报头部分
                worksheet.Cells[2, 1] = "样品型号：";
                // The header labels sit in columns 1, 3 and 5 of rows 2 to 7, which leaves columns
                // 2, 4 and 6 free for the values.
                worksheet.Cells[2, 3] = "客户名称：";
                worksheet.Cells[2, 5] = "订单编号：";
                worksheet.Cells[3, 1] = "批次数量：";
                worksheet.Cells[3, 3] = "检验员：";
                worksheet.Cells[3, 5] = "生成日期：";
                worksheet.Cells[4, 1] = "公司名称：";
                worksheet.Cells[4, 3] = "BOM 版本：";
                worksheet.Cells[4, 5] = "生产线别：";
                worksheet.Cells[5, 1] = "测试日期：";
                worksheet.Cells[5, 3] = "测试时间：";
                worksheet.Cells[5, 5] = "测试用时：";
                worksheet.Cells[6, 1] = "检测总数：";
                worksheet.Cells[6, 3] = "未检测：";
                worksheet.Cells[6, 5] = "通过率：";
                worksheet.Cells[7, 1] = "板面：";
                worksheet.Cells[7, 3] = "结论：";

                //检测报告主体部分
                worksheet.Cells[11, 1] = "序号";
                // Row 11 holds the six table column headings.
                worksheet.Cells[11, 2] = "元件位号";
                worksheet.Cells[11, 3] = "元件料号";
                worksheet.Cells[11, 4] = "元件规格";
                worksheet.Cells[11, 5] = "LCR测试值";
                worksheet.Cells[11, 6] = "测试结果";


                // 格式调整
                worksheet.Cells.Columns.AutoFit();


                // The template is saved in exclusive access mode, like SaveToExcelFile, and then
                // closed before Quit.
                BookObj.SaveAs(
                    filePath, unknow, unknow, unknow, unknow, unknow, XlSaveAsAccessMode.xlExclusive, unknow, unknow, unknow, unknow, unknow);

                BookObj.Close(unknow, unknow, unknow);
            }
            finally
            {
                ExcelApp.Quit();
            }
        }
    }
    /// <summary>
    /// Appends one timestamped line per call to c:\temp\log-yyyyMMdd.txt, so a new file starts with
    /// each local calendar day.
    /// </summary>
    class LogFile
    {
        /// <summary>
        /// When false, Write returns at once without touching the disk.
        /// </summary>
        private static bool log_enable = true;
        public static void Write(string strLog)
        {
            if (!LogFile.log_enable) return;
            //写日志文件  
            string path = "c:\\temp";
            //获取文件路径
            string filename = "log-" + DateTime.Now.ToString("yyyyMMdd") + ".txt";

            // The directory and file name are joined with a backslash, giving for example
            // c:\temp\log-yyyyMMdd.txt with that day's date.
            filename = path + @"\" + filename;

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // 创建日志
            FileStream fs;
            // FileShare.ReadWrite lets other readers or writers keep the log open while this call
            // appends to it.
            if (File.Exists(filename))
            {
                fs = new FileStream(filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            }
            else
            {
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            }

            StreamWriter sw = new StreamWriter(fs);

            // 向文件输出信息
            sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @" --- " + strLog);

            // Closing the writer flushes the buffered line into the file.
            sw.Close();
            fs.Close();

        }
    }
}
