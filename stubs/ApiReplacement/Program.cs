// Replacement for the stock API (ObleRen_API) and the lead API (Lead_API) that the site calls, which
// can't be had here: one small server for both, under their two base paths, that computes each answer
// from data.json beside it. Routes match without regard to case; a date that doesn't parse gets 400.
using System.Globalization;
using System.Text.Json;

// Loads data.json once at startup into a Data record that every handler reads and never changes.
// It then maps POST routes under two groups. Each handler takes its JSON body as a Body tuple or a
// SapBody and filters those in-memory arrays by branch, date range, file name or report type. It
// returns Ok with the result. A missing or malformed date gives BadRequest, and a SAP file name
// with no match in SAPFiles gives NotFound.
var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();
var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")))!;

static DateOnly? Date(string? s) =>
    DateOnly.TryParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : null;

// The bodies are the pages' tuples: (from, to), or (branch id, from, to).
IResult InRange(Body b, Func<string?, DateOnly, DateOnly, object> answer)
{
    var (branch, from, to) = b.Item3 == null ? (null, b.Item1, b.Item2) : (b.Item1, b.Item2, b.Item3);
    return Date(from) is DateOnly f && Date(to) is DateOnly t ? Results.Ok(answer(branch, f, t)) : Results.BadRequest();
}

IEnumerable<Voucher> Vouchers(string? branch, DateOnly from, DateOnly to) =>
    data.StockInVouchers.Where(v => (branch == null || v.BranchID == branch) && v.VoucherDate >= from && v.VoucherDate <= to);

var stock = app.MapGroup("/ObleRen_API/api");
stock.MapPost("/Branch/fetchBranch_UserRingh", (Body b) =>
    data.Branches.Where(x => data.UserBranches.GetValueOrDefault(b.Item1 ?? "", []).Contains(x.BranchID)));
stock.MapPost("/Stock/FetchStockIn_ItemDetail", (Body b) => InRange(b, (branch, from, to) =>
    Vouchers(branch, from, to).SelectMany(v => v.Items.Select(i => new { v.VoucherNo, v.VoucherDate, v.BranchID, i.ItemCode, i.ItemName, i.Qty }))));
stock.MapPost("/Stock/fetchStockInVoucher_Excel", (Body b) => InRange(b, (branch, from, to) =>
    Vouchers(branch, from, to).Select(v => new { v.VoucherNo, v.VoucherDate, v.BranchID, Lines = v.Items.Length, TotalQty = v.Items.Sum(i => i.Qty) })));
stock.MapPost("/Stock/FetchStock_IN_Out", (Body b) => InRange(b, (branch, from, to) =>
    data.StockMovements.Where(m => m.BranchID == branch && m.Date >= from && m.Date <= to)));

// The SAP file named in the body beside the scans of its Selected_Date.
IResult WithFile(SapBody b, Func<SapFile, Scan[], object> answer)
{
    if (Date(b.Selected_Date) is not DateOnly date) return Results.BadRequest();
    var file = data.SAPFiles.FirstOrDefault(f => f.FileName == b.SAP_FileName);
    return file == null ? Results.NotFound() : Results.Ok(answer(file, data.Scans.Where(s => s.Date == date).ToArray()));
}

var sap = app.MapGroup("/Lead_API/api/SAPExcelData");
sap.MapPost("/fetchFileName", (SapBody b) => Date(b.DateValue) is DateOnly date
    ? Results.Ok(data.SAPFiles.Where(f => f.Date == date).Select(f => new { f.FileName }))
    : Results.BadRequest());
sap.MapPost("/fetchSAPExcel_compare_withScandata", (SapBody b) => WithFile(b, (file, scans) =>
    file.Rows.Where(r => !scans.Any(s => s.ItemCode == r.ItemCode))));
sap.MapPost("/fetchScandata_compare_with_SAPExcel", (SapBody b) => WithFile(b, (file, scans) =>
    scans.Where(s => !file.Rows.Any(r => r.ItemCode == s.ItemCode))));
sap.MapPost("/fetchData_Compare_Issue_Receipt_WithSAPFile", (SapBody b) =>
    Date(b.Selected_date1) is DateOnly from && Date(b.Selected_date2) is DateOnly to ? WithFile(b, (file, _) =>
    {
        bool Chosen(string type) => b.Reporttype == "All" || b.Reporttype == type;
        var sapRows = file.Rows.Where(r => Chosen(r.Type)).ToArray();
        var scanned = data.Scans.Where(s => s.Date >= from && s.Date <= to && Chosen(s.Type)).ToArray();
        return sapRows.Select(r => r.ItemCode).Union(scanned.Select(s => s.ItemCode)).Select(item =>
        {
            int sapQty = sapRows.Where(r => r.ItemCode == item).Sum(r => r.Qty);
            int scannedQty = scanned.Where(s => s.ItemCode == item).Sum(s => s.Qty);
            return new { ItemCode = item, SAP_Qty = sapQty, Scanned_Qty = scannedQty, Difference = sapQty - scannedQty };
        });
    }) : Results.BadRequest());

app.Run();

record Body(string? Item1, string? Item2, string? Item3);
record SapBody(string? DateValue, string? SAP_FileName, string? Selected_Date, string? Reporttype, string? Selected_date1, string? Selected_date2);
record Branch(string BranchID, string BranchName);
record Item(string ItemCode, string ItemName, int Qty);
record Voucher(string VoucherNo, DateOnly VoucherDate, string BranchID, Item[] Items);
record Movement(DateOnly Date, string BranchID, string ItemCode, int InQty, int OutQty);
record SapRow(string ItemCode, int Qty, string Type);
record SapFile(string FileName, DateOnly Date, SapRow[] Rows);
record Scan(DateOnly Date, string ItemCode, int Qty, string Type);
record Data(Branch[] Branches, Dictionary<string, string[]> UserBranches, Voucher[] StockInVouchers,
    Movement[] StockMovements, SapFile[] SAPFiles, Scan[] Scans);
