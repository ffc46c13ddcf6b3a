/*
 * Lets a user pick a branch and a date range and download a stock in/out report. On first load,
 * the user ID arrives in the SUIS query-string value; it is stored in session and sent to the
 * branch API to fill ddlBranch. On the button click, TransferStockInout posts the selected branch
 * and the two hidden-field dates to the stock API as JSON. The reply becomes a DataTable, which
 * ExportData writes into the response as an Excel or PDF file before ending it. The API base URL
 * comes from the StockApiUrl app setting, and endpoint paths are appended to it directly.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net.Http;
using System.Web.Script.Serialization;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Net.Http.Headers;

namespace LorbeVel
{
    public partial class StockInOutReport : System.Web.UI.Page
    {
        /// <summary>
        /// Set only on the first request and only when SUIS is present. Each postback creates a new
        /// page instance, so the value does not survive past the first load.
        /// </summary>
        string strUserID = "";
        String apiUrl = System.Configuration.ConfigurationManager.AppSettings["StockApiUrl"];
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["SUIS"] != null)
                {
                    // Session keeps the ID across requests; within this page only strUserID is
                    // read.
                    Session.Add("UserID", Request.QueryString["SUIS"]);
                    strUserID = Request.QueryString["SUIS"].ToString();
                }
                // The list is bound only on first load, so view state must carry the items and the
                // selected branch across postbacks.
                BindBranch();
            }

        }
        public void BindBranch()
        {
            // A one-element tuple serializes as an object whose single property Item1 holds the
            // user ID.
            Tuple<string> id = new Tuple<string>(strUserID);
            JavaScriptSerializer js = new JavaScriptSerializer();
            string json = js.Serialize(id);
            using HttpClient client = new HttpClient();
            HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
            using HttpResponseMessage response = client.PostAsync(apiUrl + "api/Branch/fetchBranch_UserRingh", content).Result;

            // If the call fails, the drop-down is left unbound and shows no branches.
            if (response.IsSuccessStatusCode)
            {
                string responseString = response.Content.ReadAsStringAsync().Result;
                DataTable dtBranch = JsonConvert.DeserializeObject<DataTable>(responseString);
                // The reply must contain BranchName and BranchID columns, or DataBind throws.
                ddlBranch.DataTextField = "BranchName";
                ddlBranch.DataValueField = "BranchID";
                ddlBranch.DataSource = dtBranch;
                ddlBranch.DataBind();
            }
        }
        /// <summary>
        /// Sends branch, from-date and to-date in that order. The API receives them as Item1, Item2
        /// and Item3, so the tuple order is part of the request format.
        /// </summary>
        public void TransferStockInout()
        {
            Tuple<string, string, string> transfer = new Tuple<string, string, string>(ddlBranch.SelectedValue.ToString(), hfFromDate.Value, hfToDate.Value);
            JavaScriptSerializer js = new JavaScriptSerializer();
            string json = js.Serialize(transfer);
            using HttpClient client = new HttpClient();
            HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
            using HttpResponseMessage response = client.PostAsync(apiUrl + "api/Stock/FetchStock_IN_Out", content).Result;
            // A failed status ends the method with no file and no message to the user.
            if (response.IsSuccessStatusCode)
            {
                string responseString = response.Content.ReadAsStringAsync().Result;
                // Newtonsoft reads a JSON array of objects into rows and infers the column types
                // from the first object.
                DataTable dt = JsonConvert.DeserializeObject<DataTable>(responseString);
                ExportData(dt, "EXCEL", "Stock_In_Out_Detail");
            }
        }

        /// <summary>
        /// Streams Dt as a download in the format named by action, EXCEL or PDF; any other value
        /// writes nothing. The file name gets the local time appended, formatted by the server
        /// culture.
        /// </summary>
        public void ExportData(DataTable Dt, string action, string filename)
        {
            switch (action)
            {
                case "EXCEL":
                    {
                        // This GridView is only rendered to HTML and is never added to the page's
                        // control tree.
                        GridView GridView2 = new GridView();

                        GridView2.DataSource = Dt;
                        GridView2.DataBind();
                        // Clears buffered page output so the downloaded file holds only the table.
                        Response.ClearContent();
                        Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
                        // The body is HTML table markup, which spreadsheet programs open despite
                        // the .xls name.
                        Response.ContentType = "application/excel";
                        StringWriter sw = new StringWriter();
                        HtmlTextWriter htw = new HtmlTextWriter(sw);
                        GridView2.RenderControl(htw);
                        Response.Write(sw.ToString());
                        // Ends processing so that no page markup is appended after the table.
                        Response.End();

                        break;
                    }
                case "PDF":
                    {
                        Document document = new Document(PageSize.A4, 10f, 10f, 10f, 10f);
                        try
                        {
                            // PDF bytes go directly into the response stream as the document is
                            // built.
                            PdfWriter.GetInstance(document, HttpContext.Current.Response.OutputStream);
                            document.Open();
                            // A centered 11-point title line is placed above the data table.
                            iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk("Contoso", iTextSharp.text.FontFactory.GetFont("Verdana", 11));
                            iTextSharp.text.Paragraph p = new iTextSharp.text.Paragraph();
                            p.Alignment = Element.ALIGN_CENTER;
                            p.Add(chunk);
                            document.Add(p);
                            iTextSharp.text.Font NormalFont = iTextSharp.text.FontFactory.GetFont("ARIAL", 7);
                            DataTable dtblTable = Dt;
                            if (dtblTable != null)
                            {
                                // Cells fill the table left to right and wrap after Columns.Count
                                // cells. For example, 4 columns and 5 rows give 4 header cells
                                // plus 20 data cells, which make 6 rows.
                                PdfPTable table = new PdfPTable(dtblTable.Columns.Count);
                                PdfPCell cell = null;
                                for (int i = 0; i < dtblTable.Columns.Count; i++)
                                {
                                    // Header style is bold white 8-point Helvetica on a brown
                                    // fill, one cell per column name.
                                    iTextSharp.text.Font headerFont = iTextSharp.text.FontFactory.GetFont("Helvetica", 8f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.White);
                                    PdfPCell cell1 = new PdfPCell(new Phrase(dtblTable.Columns[i].ColumnName, headerFont));
                                    cell1.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                                    cell1.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    cell1.BackgroundColor = new BaseColor(158, 81, 0);

                                    table.AddCell(cell1);
                                }


                                for (int i = 0; i < dtblTable.Rows.Count; i++)
                                {
                                    for (int j = 0; j < dtblTable.Columns.Count; j++)
                                    {
                                        // DBNull prints as an empty cell, and dates and numbers
                                        // use the server culture's ToString format.
                                        cell = new PdfPCell(new Phrase(new iTextSharp.text.Chunk(dtblTable.Rows[i][j].ToString(), NormalFont)));
                                        table.AddCell(cell);
                                    }
                                }

                                document.Add(table);
                            }

                            // Closing the document writes out the finished PDF before the download
                            // headers and the flush.
                            document.Close();
                            Response.ContentType = "application/pdf";
                            Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");
                            Response.Flush();
                            Response.End();
                        }
                        catch (DocumentException dex)
                        {
                            // Errors are written into the response as plain text, so the user gets
                            // a message instead of a complete PDF.
                            HttpContext.Current.Response.Write(dex.Message);
                        }
                        catch (IOException ioEx)
                        {
                            HttpContext.Current.Response.Write(ioEx.Message);

                        }
                        catch (Exception ex)
                        {
                            HttpContext.Current.Response.Write(ex.Message);
                        }
                        break;
                    }


            }



        }
        /// <summary>
        /// Button handler that runs the branch and date-range Excel export.
        /// </summary>
        protected void Addd_Click(object sender, EventArgs e)
        {
            TransferStockInout();
        }

        protected void AdddVoucher_Click(object sender, EventArgs e)
        {
           
        }
    }
}
