/*
 * Code-behind for the quantity variant of the SAP file comparison page. On first load it fills
 * ddlReportType with All, Issue and Receive. The user then picks a date so btnGetFilles_Click can
 * load ddlFileName through the API. The compare button posts the chosen file, the date, the report
 * type and a SAP date range taken from hfSAPFromDate and hfSAPToDate to one endpoint. The returned
 * rows come back as an Excel download through ExportData.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LorbeVel
{
    public partial class SAPExcelCompare_qty : System.Web.UI.Page
    {
        /// <summary>
        /// Endpoint paths are concatenated directly onto this setting, so it must end with its own
        /// slash.
        /// </summary>
        string apiUrl = System.Configuration.ConfigurationManager.AppSettings["LeadApiUrl"];
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Binding only on the first request lets view state keep the user's report type
                // across postbacks; rebinding on every load would reset the selection.
                populateDDLReportType();
            }
        }

        private void populateDDLReportType()
        {
            // Name and Value are identical in every entry, so the shown text and the posted value
            // match.
            string jsonReportTypes = @"[
{
	""Name"":""All"",
	""Value"":""All""
},
{
	""Name"":""Issue"",
	""Value"":""Issue""
},
{
	""Name"":""Receive"",
	""Value"":""Receive""
},
]";
            
                // Newtonsoft builds a DataTable with Name and Value columns from the array's
                // properties, one row per object.
                DataTable dt = JsonConvert.DeserializeObject<DataTable>(jsonReportTypes);
                ddlReportType.DataTextField = "Name";
                ddlReportType.DataValueField = "Value";
                ddlReportType.DataSource = dt;
                ddlReportType.DataBind();
            
        }

        protected void btnGetFilles_Click(object sender, EventArgs e)
        {
            var data = new
            {
                DateValue = hfFromDate.Value
            };
            // The payload is a single DateValue property holding the hidden field's raw text.
            string jsonData = new JavaScriptSerializer().Serialize(data);
            using HttpClient client = new HttpClient();
            HttpContent contentpost = new StringContent(jsonData, Encoding.UTF8, "application/json");
            using HttpResponseMessage res = client.PostAsync(apiUrl + "api/SAPExcelData/fetchFileName", contentpost).Result;
            if (res.IsSuccessStatusCode)
            {
               
                var response = res.Content.ReadAsStringAsync().Result;

               
                // The response must be a JSON array whose objects carry a FileName property for
                // the bindings below.
                DataTable responseData = JsonConvert.DeserializeObject<DataTable>(response);
                ddlFileName.DataTextField = "FileName";
                ddlFileName.DataValueField = "FileName";
                ddlFileName.DataSource = responseData;
                ddlFileName.DataBind();
            }
            else
            {
                // A failed status is raised as an unhandled exception rather than leaving the list
                // empty.
                throw new System.Exception("jkkskk");
            }
        }

        protected void btnScanned_Not_Found_Transfer_Click(object sender, EventArgs e)
        {
            // SelectedValue is empty when a list has no items, and the three hidden-field dates
            // are sent as raw text, so the API receives whatever the browser posted.
            var data1 = new
            {
                SAP_FileName = ddlFileName.SelectedValue.ToString(),
                Selected_Date = hfFromDate.Value,
                Reporttype = ddlReportType.SelectedValue.ToString(),
                Selected_date1 = hfSAPFromDate.Value,
                Selected_date2 = hfSAPToDate.Value
            };
            string jsonData = new JavaScriptSerializer().Serialize(data1);
            using HttpClient client = new HttpClient();
            HttpContent contentpost = new StringContent(jsonData, Encoding.UTF8, "application/json");
            using HttpResponseMessage res = client.PostAsync(apiUrl + "api/SAPExcelData/fetchData_Compare_Issue_Receipt_WithSAPFile", contentpost).Result;
            // A non-success status is ignored: no file is produced and the page renders again.
            if (res.IsSuccessStatusCode)
            {
                var response = res.Content.ReadAsStringAsync().Result;


                DataTable responseData = JsonConvert.DeserializeObject<DataTable>(response);
                // The download name is the same one the other comparison page uses for its
                // scan-data export.
                ExportData(responseData, "EXCEL", "SAP_Excel_Compare_with_ScanData");
            }
        }

        /// <summary>
        /// Same action dispatch as on the other comparison page: an exact, case-sensitive match on
        /// EXCEL or PDF, and anything else writes nothing.
        /// </summary>
        public void ExportData(DataTable Dt, string action, string filename)
        {
            switch (action)
            {

                case "EXCEL":
                    GridView gv = new GridView();
                    gv.DataSource = Dt;
                    gv.DataBind();
                    Response.ClearContent();
                    Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
                    Response.ContentType = "application/excel";
                    StringWriter stringwriter = new StringWriter();
                    HtmlTextWriter htmltextwriter = new HtmlTextWriter(stringwriter);
                    gv.RenderControl(htmltextwriter);
                    Response.Write(stringwriter.ToString());
                    // Ends the response here, so the page markup is not appended after the
                    // exported table.
                    Response.End();
                    break;

                case "PDF":

                    Document document = new Document(PageSize.A4, 10.0f, 10.0f, 10.0f, 10.0f);
                    try
                    {
                        // PDF output is written straight to the live response stream while the
                        // document is being built.
                        PdfWriter.GetInstance(document, HttpContext.Current.Response.OutputStream);
                        document.Open();
                        Chunk chunk = new Chunk("Contoso", FontFactory.GetFont("Verdana", 11));
                        Paragraph para = new Paragraph();
                        para.Alignment = Element.ALIGN_CENTER;
                        para.Add(chunk);
                        document.Add(para);

                        Font font = FontFactory.GetFont("ARIAL", 7);
                        DataTable dt = Dt;
                        if (dt != null)
                        {
                            // Cells are placed by position: header cells first, then each
                            // dt.Columns.Count cells make one data row.
                            PdfPTable table = new PdfPTable(dt.Columns.Count);
                            PdfPCell cell = null;
                            for (int k = 0; k < dt.Columns.Count; k++)
                            {
                                var headerFont = FontFactory.GetFont("Helvetica", 8, Font.BOLD, BaseColor.White);
                                PdfPCell cell1 = new PdfPCell(new Phrase(dt.Columns[k].ColumnName, headerFont));
                                cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                                cell1.BackgroundColor = new BaseColor(158, 81, 0);
                                table.AddCell(cell1);
                            }

                            for (int i = 0; i < dt.Rows.Count; i++)  //dt.Rows.Count = no.of rows
                            {

                                for (int jj = 0; jj < dt.Columns.Count; jj++)  // dt.Columns.Count= no.of cols
                                {


                                    // DBNull values become empty cells through ToString(), and
                                    // other values use server-culture formatting.
                                    cell = new PdfPCell(new Phrase(new Chunk(dt.Rows[i][jj].ToString(), font)));

                                    table.AddCell(cell);
                                }

                            }


                            document.Add(table);
                        }

                        // The document must be closed before Flush so the finished PDF is sent
                        // before the response ends.
                        document.Close();
                        Response.ContentType = "application/pdf";
                        Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");
                        Response.Flush();

                        Response.End();
                    }
                    catch (DocumentException ex)
                    {
                        // Errors only write their message into the response body, possibly after
                        // part of the PDF.
                        HttpContext.Current.Response.Write(ex.Message);
                    }
                    catch (IOException ex)
                    {
                        HttpContext.Current.Response.Write(ex.Message);
                    }

                    catch (Exception ex)
                    {
                        HttpContext.Current.Response.Write(ex.Message);
                    }
                    break;
            }

        }

    }
}
