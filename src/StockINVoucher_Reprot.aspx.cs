/*
 * Serves a report page that fetches stock-in records from a web API and sends them back to the
 * browser as downloadable spreadsheet or PDF files. On the first load the branch list is fetched
 * and bound; on a button postback the selected branch and two date values are posted to a stock
 * endpoint. The endpoint's JSON becomes a DataTable that ExportData writes straight into the
 * response, ending the request. Each API call builds its own HttpClient and blocks on the result.
 * Two further writers are also here: one emits an HTML table, and one drives Excel through COM to
 * save an .xlsx file on the server.
 */
using System;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Application = Microsoft.Office.Interop.Excel.Application;
using Font = iTextSharp.text.Font;
using HttpContext = System.Web.HttpContext;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

namespace LorbeVel
{
    /// <summary>
    /// Page code-behind whose protected control fields are bound by name to the server controls in
    /// the matching markup.
    /// </summary>
    public class StockINVoucher_Reprot : System.Web.UI.Page
    {
        protected DropDownList ddlBranch;
        protected HtmlInputText txtFromDate;
        protected HtmlInputHidden hfFromDate;
        protected HtmlInputText txtToDate;
        protected HtmlInputHidden hfToDate;
        protected System.Web.UI.WebControls.Button btnss;
        protected System.Web.UI.WebControls.Button btnsssss;

        /// <summary>
        /// Read once per page instance; the relative API paths are appended with no separator, so
        /// the setting must end with a slash, e.g. a base ending in "/" plus
        /// "api/Stock/FetchStockIN_ItemDetail".
        /// </summary>
        private string apiUrl = System.Configuration.ConfigurationManager.AppSettings["StockApiUrl"];
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request lets view state keep the user's branch choice
            // across button postbacks; rebinding here would reset SelectedValue before the click
            // handlers read it.
            if (!IsPostBack)
            {
                BindBranch();
            }
        }

        public void BindBranch()
        {
            // JavaScriptSerializer writes a tuple's public properties, so the request body is
            // {"Item1":"1"}.
            Tuple<string> obj = new Tuple<string>("1");
            var jsonObj = new JavaScriptSerializer().Serialize(obj);
            using var client = new HttpClient();
            var content = new StringContent(jsonObj, Encoding.UTF8, "application/json");

            using HttpResponseMessage response = client.PostAsync(apiUrl + "api/Branch/fetchBranch_UserRingh", content).Result;
            // On a failed status the dropdown is left unbound and empty, and no error is shown.
            if (response.IsSuccessStatusCode)
            {
                string jSonData = response.Content.ReadAsStringAsync().Result;
                // Newtonsoft builds the table's columns from the property names of the objects in
                // the returned JSON array, so the response must carry BranchName and BranchID for
                // the binding below.
                DataTable DT = JsonConvert.DeserializeObject<DataTable>(jSonData);

                ddlBranch.DataTextField = "BranchName";
                ddlBranch.DataValueField = "BranchID";
                ddlBranch.DataSource = DT;
                ddlBranch.DataBind();
            }

        }

        public void PopulateGridView()
        {
            // The body becomes {"Item1":branchId,"Item2":from,"Item3":to}; the dates are sent as
            // the hidden fields' raw strings, not the visible text boxes, with no parsing or
            // checking here.
            Tuple<string, string, string> objUpload = new Tuple<string, string, string>(ddlBranch.SelectedValue.ToString(), hfFromDate.Value, hfToDate.Value);

            var jsonObjUpload = new JavaScriptSerializer().Serialize(objUpload);

            using var clientUpload = new HttpClient();
            var contentUpload = new StringContent(jsonObjUpload, Encoding.UTF8, "application/json");

            using HttpResponseMessage responseUpload = clientUpload.PostAsync(apiUrl + "api/Stock/FetchStockIN_ItemDetail", contentUpload).Result;
            if (responseUpload.IsSuccessStatusCode)
            {
                string jSonData = responseUpload.Content.ReadAsStringAsync().Result;
                DataTable DT = JsonConvert.DeserializeObject<DataTable>(jSonData);

                // ExportData ends the response, so nothing after this call runs for the request.
                ExportData(DT, "EXCEL", "StockIn_Voucher_Detail");


            }
        }

        public void PopulateVoucher()
        {
            // Same request shape as PopulateGridView; only the endpoint and the download name
            // differ.
            Tuple<string, string, string> objUpload = new Tuple<string, string, string>(ddlBranch.SelectedValue.ToString(), hfFromDate.Value, hfToDate.Value);

            var jsonObjUpload = new JavaScriptSerializer().Serialize(objUpload);

            using var clientUpload = new HttpClient();
            var contentUpload = new StringContent(jsonObjUpload, Encoding.UTF8, "application/json");

            using HttpResponseMessage responseUpload = clientUpload.PostAsync(apiUrl + "api/Stock/fetchStockInVoucher_Excel", contentUpload).Result;
            if (responseUpload.IsSuccessStatusCode)
            {
                string jSonData = responseUpload.Content.ReadAsStringAsync().Result;
                DataTable DT = JsonConvert.DeserializeObject<DataTable>(jSonData);

                ExportData(DT, "EXCEL", "StockIn_Voucher");


            }
        }

        /// <summary>
        /// Only "EXCEL" and "PDF" produce output; any other action string matches no case and the
        /// method returns without writing anything.
        /// </summary>
        public void ExportData(DataTable Dt, string action, string filename)
        {
            switch (action)
            {
                case "EXCEL":

                    // A throwaway GridView turns the table into an HTML table; the browser gets
                    // HTML labelled as an .xls file, which Excel opens as a sheet.
                    var gv = new GridView();
                    gv.DataSource = Dt;
                    gv.DataBind();

                    // Discards the page markup buffered so far, so the file holds only the
                    // rendered grid.
                    Response.ClearContent();
                    // DateTime.Now.ToString() uses the server culture, so the file name can
                    // contain slashes, colons and spaces; the header value is quoted, so they stay
                    // in the name and the .xls extension is kept.
                    Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
                    Response.ContentType = "application/excel";
                    var sw = new StringWriter();
                    var htw = new HtmlTextWriter(sw);
                    gv.RenderControl(htw);

                    Response.Write(sw.ToString());
                    // Ends the page here so the normal page render does not append its HTML after
                    // the grid.
                    Response.End();
                    break;

                case "PDF":
                    // A4 page with 10-point margins on every side.
                    Document doc = new Document(PageSize.A4, 10f, 10f, 10, 10); //Your Margin Left,Margin Right, top,bottom
                    try
                    {
                        // The PDF is written straight into the response stream, so the content
                        // type and file name headers below rely on output still being buffered
                        // when they are set.
                        PdfWriter writer = PdfWriter.GetInstance(doc, HttpContext.Current.Response.OutputStream);

                        doc.Open();

                        var titleChunk = new Chunk("Contoso", FontFactory.GetFont("Verdana", 11));


                        // Heading paragraph
                        var titlePara = new Paragraph();
                        titlePara.Alignment = Element.ALIGN_CENTER;
                        titlePara.Add(titleChunk);

                        doc.Add(titlePara);


                        Font Ftext = FontFactory.GetFont("ARIAL", 7);

                        DataTable dt = Dt;


                        if (dt != null)
                        {
                            // The table has one column per DataTable column and fills cells row by
                            // row, so the header loop makes exactly one table row.
                            var table = new PdfPTable(dt.Columns.Count);

                            PdfPCell c1 = null;

                            for (int i = 0; i <= dt.Columns.Count - 1; i++)
                            {
                                Font ft = FontFactory.GetFont("Helvetica", 8, Font.BOLD, BaseColor.White);
                                PdfPCell cell = new PdfPCell(new Phrase(dt.Columns[i].ColumnName, ft));

                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                // Header cells use white bold 8-point Helvetica on an RGB(158, 81,
                                // 0) fill.
                                cell.BackgroundColor = new BaseColor(158, 81, 0);

                                table.AddCell(cell);
                            }
                            // Adds Rows×Columns cells in order, e.g. 3 columns and 2 rows give 3
                            // header cells plus 6 body cells, which makes 3 table rows.
                            for (int i = 0; i <= dt.Rows.Count - 1; i++)
                            {
                                for (int j = 0; j <= dt.Columns.Count - 1; j++)
                                {
                                    // DBNull values become empty strings through ToString; every
                                    // value is shown as text in 7-point Arial.
                                    c1 = new PdfPCell(new Phrase(new Chunk(dt.Rows[i][j].ToString(), Ftext)));
                                    table.AddCell(c1);
                                }
                            }

                            doc.Add(table);
                        }

                        doc.Close();

                        Response.ContentType = "application/pdf";
                        Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");

                        Response.Flush();
                        Response.End();
                    }
                    catch (DocumentException dex)
                    {
                        HttpContext.Current.Response.Write(dex.Message);
                    }
                    catch (IOException ioex)
                    {
                        HttpContext.Current.Response.Write(ioex.Message);
                    }
                    catch (Exception ex)
                    {
                        HttpContext.Current.Response.Write(ex.Message);
                    }
                    break;
            }
        }


        /// <summary>
        /// Builds the sheet by hand as an HTML table with a bold header row, one cell per column,
        /// and a fixed download name of Reports.xls.
        /// </summary>
        private void ExporttoExcel(DataTable table)
        {
            // Clear, ClearContent and ClearHeaders drop anything already buffered, so the DOCTYPE
            // written below is the first output.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.ClearContent();
            HttpContext.Current.Response.ClearHeaders();
            HttpContext.Current.Response.Buffer = true;
            HttpContext.Current.Response.ContentType = "application/ms-excel";
            HttpContext.Current.Response.Write("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">");
            HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment;filename=Reports.xls");
            HttpContext.Current.Response.Charset = "utf-8";
            HttpContext.Current.Response.ContentEncoding = Encoding.UTF8;
            //sets font
            HttpContext.Current.Response.Write("<font style='font-size:10.0pt; font-family:Calibri;'>");
            HttpContext.Current.Response.Write("<BR><BR><BR>");
            //sets the table border, cell spacing, border color, font of the text, background, foreground, font height
            HttpContext.Current.Response.Write("<Table border='1' bgColor='#ffffff' " +
              "borderColor='#000000' cellSpacing='0' cellPadding='0' " +
              "style='font-size:10.0pt; font-family:Calibri; background:white;'> <TR>");
            //am getting my grid's column headers
            int columnscount = table.Columns.Count;

            for (int j = 0; j < columnscount; j++)
            {      //write in new column
                HttpContext.Current.Response.Write("<Td>");
                //Get column headers  and make it as bold in excel columns
                HttpContext.Current.Response.Write("<B>");
                HttpContext.Current.Response.Write(table.Columns[j].ToString());
                HttpContext.Current.Response.Write("</B>");
                HttpContext.Current.Response.Write("</Td>");
            }
            HttpContext.Current.Response.Write("</TR>");
            foreach (DataRow row in table.Rows)
            {//write in new row
                HttpContext.Current.Response.Write("<TR>");
                for (int i = 0; i < table.Columns.Count; i++)
                {

                    HttpContext.Current.Response.Write("<Td>");
                    // Each value is written with a leading apostrophe character before its text.
                    HttpContext.Current.Response.Write("'" + row[i].ToString());

                    HttpContext.Current.Response.Write("</Td>");
                }

                HttpContext.Current.Response.Write("</TR>");
            }
            HttpContext.Current.Response.Write("</Table>");
            HttpContext.Current.Response.Write("</font>");
            HttpContext.Current.Response.Flush();
            // Flushes the buffered table and stops the page, as in ExportData.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Click handler for the item-detail download; the response ends inside the call.
        /// </summary>
        protected void Addd_Click(object sender, EventArgs e)
        {
            PopulateGridView();
        }

        /// <summary>
        /// Click handler for the voucher download; it differs from Addd_Click only in which API
        /// endpoint feeds the export.
        /// </summary>
        protected void AdddVoucher_Click(object sender, EventArgs e)
        {
            PopulateVoucher();
        }
        /// <summary>
        /// Builds a formatted workbook with Excel over COM, which requires Excel on the server, and
        /// saves it under the site's ExcelFiles folder without sending it to the browser.
        /// </summary>
        public void WriteDataIntoExcelWithFormats(DataTable p_dtData)
        {
            Application excelApp = null;
            Workbook wBook = null;
            Worksheet wSheet = null;
            try
            {

                excelApp = new Application();

                // adding empty workbook and worksheet

                wBook = excelApp.Workbooks.Add(Type.Missing);

                // A new workbook's active sheet is this one, which is why the excelApp.Cells
                // ranges below land on wSheet.
                wSheet = wBook.ActiveSheet;
                wSheet.Name = "Report";
                // Turning alerts off keeps Excel from waiting on a dialog, such as the prompt to
                // replace an existing file on SaveAs.
                excelApp.DisplayAlerts = false;
                for (int i = 0; i < p_dtData.Rows.Count; i++)
                {
                    for (int j = 0; j < p_dtData.Columns.Count; j++)
                    {
                        // Header text is written while handling the first data row, so a table
                        // with no rows gets no header row at all.
                        if (i == 0)
                        {
                            wSheet.Cells[i + 1, j + 1] = p_dtData.Columns[j].ColumnName;
                            // This sets the font colour of every cell on the sheet, not only the
                            // header cell, and repeats it once per column; Excel takes the colour
                            // as its OLE number.
                            wSheet.Cells.Font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black);
                        }
                        // Filling datatable to excelsheet cells. Date is converted to text format while filling the excel sheets. 

                        wSheet.Cells[i + 2, j + 1] = p_dtData.Rows[i][j];

                        // Excel cells are 1-based and row 1 holds the headers, so DataTable row i,
                        // column j goes to sheet row i+2, column j+1; e.g. row 0, column 2 lands
                        // in C2.
                        excelApp.Range[excelApp.Cells[i + 2, j + 1], excelApp.Cells[i + 2, j + 1]].NumberFormat = "@";

                        // Every branch keeps the text format set just above; only string columns
                        // also get non-bold 12-point Arial Narrow.
                        if (p_dtData.Columns[j].DataType == typeof(decimal))
                        {
                            excelApp.Range[excelApp.Cells[i + 2, j + 1], excelApp.Cells[i + 2, j + 1]].NumberFormat = "@";
                        }
                        else if (p_dtData.Columns[j].DataType == typeof(DateTime))
                        {
                            excelApp.Range[excelApp.Cells[i + 2, j + 1], excelApp.Cells[i + 2, j + 1]].NumberFormat = "@";
                        }
                        else if (p_dtData.Columns[j].DataType == typeof(String))
                        {
                            excelApp.Range[excelApp.Cells[i + 2, j + 1], excelApp.Cells[i + 2, j + 1]].Font.Bold = false;
                            excelApp.Range[excelApp.Cells[i + 2, j + 1], excelApp.Cells[i + 2, j + 1]].Font.Name = "Arial Narrow";
                            excelApp.Range[excelApp.Cells[i + 2, j + 1], excelApp.Cells[i + 2, j + 1]].Font.Size = "12";
                            excelApp.Range[excelApp.Cells[i + 2, j + 1], excelApp.Cells[i + 2, j + 1]].NumberFormat = "@";
                        }
                        else if (p_dtData.Columns[j].DataType == typeof(Single))
                        {
                            excelApp.Range[excelApp.Cells[i + 2, j + 1], excelApp.Cells[i + 2, j + 1]].NumberFormat = "@";

                        }


                    }

                }

                // Columns will be autofitted according to data present in cell

                wSheet.Range[wSheet.Cells[1, 1], wSheet.Cells[p_dtData.Rows.Count, p_dtData.Columns.Count]].EntireColumn.AutoFit();

                // Column header text will be made bold with a green background and a larger font

                wSheet.Range[wSheet.Cells[1, 1], wSheet.Cells[1, p_dtData.Columns.Count]].Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Green);
                wSheet.Range[wSheet.Cells[1, 1], wSheet.Cells[1, p_dtData.Columns.Count]].Font.Bold = true;
                wSheet.Range[wSheet.Cells[1, 1], wSheet.Cells[1, p_dtData.Columns.Count]].Font.Size = 15;

                // The path is built from the application root; SaveAs needs the ExcelFiles folder
                // to exist already, since nothing here creates it.
                string appDataPath = HttpRuntime.AppDomainAppPath;
                string directoryPath = Path.Combine(appDataPath, "ExcelFiles");
                string file_location = Path.Combine(directoryPath, "testPersonExceldata.xlsx");

                wBook.SaveAs(file_location);
                wBook.Close();
                excelApp.Quit();
            }
            catch (Exception excelEx)
            {
                // A bare throw rethrows the same exception with its stack trace intact, after the
                // finally block runs.
                throw;
            }

            finally
            {

                // The references are cleared and collected, so their COM objects are released and
                // the Excel process ends, also when an exception skipped Quit.
                wSheet = null;
                // Only the local references are cleared here; no explicit COM release call is
                // made.
                wBook = null;
                excelApp = null;
                // WaitForPendingFinalizers makes the collected COM wrappers finalize before the
                // method returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

           
        }
    }
}
