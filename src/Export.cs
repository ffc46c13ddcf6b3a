/*
 * Turns a DataTable into a file download on the current HTTP response. The file is either an HTML
 * table sent with an Excel content type or an A4 PDF built with iTextSharp. Both methods take over
 * the whole response: they write the body, add an attachment header and end the response. The file
 * name is the given name plus an underscore and the current local date and time, so nothing should
 * be written to the response after either call.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Export
{
    public void ToExcel(HttpResponseBase Response, DataTable clientsList, string filename)
    {
        // The GridView is never placed on a page; it only renders the table as HTML markup, with a
        // header row from the column names and one row per DataRow.
        GridView gv = new GridView();
        gv.DataSource = clientsList;
        gv.DataBind();

        Response.ClearContent();
        // DateTime.Now.ToString() follows the server culture, so the downloaded name can contain
        // that culture's date and time separators and spaces.
        Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
        Response.ContentType = "application/excel";

        StringWriter stringwriter = new StringWriter();
        HtmlTextWriter htmltextwriter = new HtmlTextWriter(stringwriter);
        gv.RenderControl(htmltextwriter);
        Response.Write(stringwriter.ToString());
        Response.End();
    }

    public void ToPDF(HttpResponseBase Response, DataTable myDataTable, string filename)

    {
        // A4 page with a 10-point margin on each side.
        Document document = new Document(PageSize.A4, 10.0f, 10.0f, 10.0f, 10.0f);

        try
        {
            // The writer is bound to the current context's output stream, not to the Response
            // parameter, so PDF bytes go to the client as the document is built.
            PdfWriter.GetInstance(document, HttpContext.Current.Response.OutputStream);
            document.Open();

            Chunk chunk = new Chunk("Fabrikam", FontFactory.GetFont("Verdana", 11));
            Paragraph para = new Paragraph();
            para.Alignment = Element.ALIGN_CENTER;
            para.Add(chunk);
            document.Add(para);

            Font font = FontFactory.GetFont("ARIAL", 7);

            DataTable dt = myDataTable;
            if (dt != null)
            {

                // The column count fixes the table width, so cells wrap by position: the first
                // dt.Columns.Count cells form the header row and each later group of that many
                // cells forms one data row.
                PdfPTable table = new PdfPTable(dt.Columns.Count);
                PdfPCell cell = null;
                for (int k = 0; k < dt.Columns.Count; k++)
                {
                    var headerFont = FontFactory.GetFont("Helvetica", 14, Font.BOLD, BaseColor.White);
                    PdfPCell cell1 = new PdfPCell(new Phrase(dt.Columns[k].ColumnName, headerFont));
                    cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell1.BackgroundColor = new BaseColor(158, 81, 0);
                    table.AddCell(cell1);
                }

                for (int i = 0; i < dt.Rows.Count; i++)  //dt.Rows.Count = no.of rows
                {

                    for (int j = 0; j < dt.Columns.Count; j++)  // dt.Columns.Count= no.of cols
                    {


                        // Every value passes through ToString(), so DBNull gives an empty cell and
                        // numbers and dates take the server culture's format.
                        cell = new PdfPCell(new Phrase(new Chunk(dt.Rows[i][j].ToString(), font)));

                        table.AddCell(cell);
                    }

                }


                document.Add(table);
            }

            // Close must come before Flush so the PDF trailer is written before the response is
            // sent and ended.
            document.Close();
            Response.ContentType = "application/pdf";
            Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");
            Response.Flush();

            Response.End();
        }
        catch (DocumentException ex)
        {
            // Any failure writes only the message text into the response body, which may already
            // hold part of the PDF.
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


    }




}
