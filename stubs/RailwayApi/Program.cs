// A stand-in for the product's railway web API, the host that Common.DataAccess, the simulator
// (010 CommonInfo) and the monitoring application (LyTrinh, LyTrinh2, FormBaoCaoNgay) call.
// It answers only the routes those clients call, with the field names of the Railway.Models
// records they read, and computes every answer from one JSON data file (companies, stations,
// users, values) that it reads on each request and writes back on each change. Adding a value to
// that file is how a crossing's new report arrives.
//
//   dotnet run --project stubs/RailwayApi -- --urls http://127.0.0.1:8000 [--data path/data.json]
//
// A failure answers a non-success status whose body is a JSON string, the message the clients show.

using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();
var store = new Store(Path.GetFullPath(app.Configuration["data"] ?? "data.json"));

// ---- Companies

app.MapGet("/api/Companies/GetAll", () => Results.Json(store.Read().companies));

// ---- Stations

app.MapGet("/api/Stations/GetAll", (HttpRequest r) =>
{
    if (!Api.TryGetType(r, out var type)) return Api.Fail(Msg.BadQuery);
    return Results.Json(Api.Ordered(store.Read().stations.Where(s => Api.IsOfType(s, type))));
});

app.MapGet("/api/Stations/GetAllOfUser", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "user_id", out var userId) || !Api.TryGetType(r, out var type)) return Api.Fail(Msg.BadQuery);
    var data = store.Read();
    var user = data.users.Find(u => u.id == userId);
    if (user == null) return Api.NotFound(Msg.NoUser);
    return Results.Json(Api.Ordered(data.stations.Where(s => user.station_ids.Contains(s.id) && Api.IsOfType(s, type))));
});

app.MapGet("/api/Stations/GetAllOfCompany", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "company_id", out var companyId)) return Api.Fail(Msg.BadQuery);
    return Results.Json(Api.Ordered(store.Read().stations.Where(s => s.company_id == companyId)));
});

app.MapPost("/api/Stations/Create", (StationRow body) => store.Change(data =>
{
    var error = Api.CheckStation(data, body);
    if (error != null) return error;
    body.id = data.stations.Select(s => s.id).DefaultIfEmpty(0).Max() + 1;
    body.type ??= (int)StationType.Station;
    // As Railway.Models.CommonEntity.BeforeInsert stamps a new record.
    body.create_user = body.modify_user;
    body.created = body.modified = Api.Now();
    body.status = 4;
    body.version = 0;
    data.stations.Add(body);
    return null;
}, Msg.Created));

app.MapPost("/api/Stations/Edit", (StationRow body) => store.Change(data =>
{
    var station = data.stations.Find(s => s.id == body.id);
    if (station == null) return Api.NotFound(Msg.NoStation);
    var error = Api.CheckStation(data, body);
    if (error != null) return error;
    station.company_id = body.company_id;
    station.type = body.type ?? station.type;
    station.name = body.name;
    station.code = body.code;
    station.address = body.address;
    station.phone = body.phone;
    station.fax = body.fax;
    station.email = body.email;
    station.sim_money = body.sim_money;
    station.value = body.value;
    station.disp_order = body.disp_order;
    station.note = body.note;
    // As Railway.Models.CommonEntity.BeforeUpdate stamps a changed record.
    station.modify_user = body.modify_user;
    station.modified = Api.Now();
    station.version++;
    return null;
}, Msg.Edited));

app.MapGet("/api/Stations/Delete", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "id", out var id)) return Api.Fail(Msg.BadQuery);
    return store.Change(data =>
    {
        if (data.stations.RemoveAll(s => s.id == id) == 0) return Api.NotFound(Msg.NoStation);
        data.values.RemoveAll(v => v.station_id == id);
        data.users.ForEach(u => u.station_ids.Remove(id));
        return null;
    }, Msg.Deleted);
});

// ---- Users

app.MapGet("/api/User/GetAll", () => Results.Json(store.Read().users.Select(Api.UserReply)));

app.MapPost("/api/User/Login/", (LoginBody body) =>
{
    var user = store.Read().users.Find(u => u.user_name == body.user_name);
    if (user == null) return Api.Fail(Msg.InvalidUserName);
    if (user.password != body.password) return Api.Fail(Msg.InvalidPassword);
    return Results.Json(Api.UserReply(user));
});

app.MapPost("/api/User/Register/", (UserRow body) => store.Change(data =>
{
    var error = Api.CheckUser(data, body, newUser: true);
    if (error != null) return error;
    body.id = data.users.Select(u => u.id).DefaultIfEmpty(0).Max() + 1;
    // A new user may see the stations of the user's company.
    body.station_ids = data.stations.Where(s => s.company_id == body.company_id).Select(s => s.id).ToList();
    data.users.Add(body);
    return null;
}, Msg.Registered));

app.MapPost("/api/User/EditProfile/", (UserRow body) => store.Change(data =>
{
    var user = data.users.Find(u => u.id == body.id);
    if (user == null) return Api.NotFound(Msg.NoUser);
    var error = Api.CheckUser(data, body, newUser: false);
    if (error != null) return error;
    user.user_name = body.user_name;
    // The user list is sent without passwords, so an empty one keeps the old password.
    if (!string.IsNullOrEmpty(body.password)) user.password = body.password;
    user.company_id = body.company_id;
    user.user_group_id = body.user_group_id;
    return null;
}, Msg.Edited));

app.MapGet("/api/User/Delete", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "id", out var id)) return Api.Fail(Msg.BadQuery);
    return store.Change(data => data.users.RemoveAll(u => u.id == id) == 0 ? Api.NotFound(Msg.NoUser) : null, Msg.Deleted);
});

// ---- Values (reports); each list is in the order the reports happened

app.MapGet("/api/Values/GetTodayData", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "stationId", out var stationId) || !Api.TryGetTime(r, "date", out var date)
        || !Api.TryGetInt(r, "lastValueId", out var lastValueId)) return Api.Fail(Msg.BadQuery);
    var data = store.Read();
    var rows = Api.InOrder(data.values.Where(v => v.station_id == stationId && v.happened.Date == date.Date && v.id > lastValueId));
    // One page holds the whole day.
    return Results.Json(Api.Page(data, rows, rows.Count > 0 ? 1 : 0, "", ""));
});

app.MapGet("/api/Values/GetData", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "records_number", out var count) || !Api.TryGetInt(r, "last_value_id", out var lastValueId)
        || !Api.TryGetOptionalTime(r, "start_time", out var start) || !Api.TryGetOptionalTime(r, "end_time", out var end))
        return Api.Fail(Msg.BadQuery);
    var data = store.Read();
    var rows = data.values.Where(v => v.id > lastValueId && (start == null || v.happened >= start) && (end == null || v.happened <= end))
                          .OrderBy(v => v.id).Take(count);
    return Results.Json(rows.Select(v => Api.ValueReply(data, v)));
});

app.MapGet("/api/Values/GetReportData", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "stationId", out var stationId) || !Api.TryGetInt(r, "pageNum", out var pageNum)
        || !Api.TryGetInt(r, "pageSize", out var pageSize) || !Api.TryGetTime(r, "startTime", out var start)
        || !Api.TryGetTime(r, "endTime", out var end) || pageNum < 1 || pageSize < 1) return Api.Fail(Msg.BadQuery);
    var data = store.Read();
    var rows = Api.InOrder(data.values.Where(v => v.station_id == stationId && v.happened >= start && v.happened <= end));
    var pageCount = (rows.Count + pageSize - 1) / pageSize;
    // The links are paths on this host, as the clients join them to the host address.
    string Link(int page) => $"/api/Values/GetReportData?stationId={stationId}&pageNum={page}&pageSize={pageSize}"
        + $"&startTime={Uri.EscapeDataString(r.Query["startTime"])}&endTime={Uri.EscapeDataString(r.Query["endTime"])}";
    return Results.Json(Api.Page(data, rows.Skip((pageNum - 1) * pageSize).Take(pageSize).ToList(), pageCount,
        pageNum < pageCount ? Link(pageNum + 1) : "", pageNum > 1 ? Link(pageNum - 1) : ""));
});

app.MapGet("/api/Values/GetLatestDataForAllStations", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "minute", out var minute)) return Api.Fail(Msg.BadQuery);
    var ids = new List<int>();
    foreach (var part in r.Query["stationIds"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
    {
        if (!int.TryParse(part, out var id)) return Api.Fail(Msg.BadQuery);
        ids.Add(id);
    }
    var data = store.Read();
    var since = DateTime.Now.AddMinutes(-minute);
    var latest = ids.Distinct()
        .Select(id => Api.InOrder(data.values.Where(v => v.station_id == id && Api.Received(v) >= since)).LastOrDefault())
        .Where(v => v != null);
    return Results.Json(latest.Select(v => Api.ValueReply(data, v)));
});

app.MapGet("/api/Values/GetTopFiveLatestData", (HttpRequest r) =>
{
    if (!Api.TryGetInt(r, "stationId", out var stationId)) return Api.Fail(Msg.BadQuery);
    var data = store.Read();
    var rows = Api.InOrder(data.values.Where(v => v.station_id == stationId));
    // Newest first.
    return Results.Json(Enumerable.Reverse(rows).Take(5).Select(v => Api.ValueReply(data, v)));
});

app.Run();

// ---- The data file and its records

enum StationType { NotAvailable = -1, Station = 0, Crossing = 1 }

class Data
{
    public List<CompanyRow> companies { get; set; } = new();
    public List<StationRow> stations { get; set; } = new();
    public List<UserRow> users { get; set; } = new();
    public List<ValueRow> values { get; set; } = new();
}

class CompanyRow
{
    public int id { get; set; }
    public string name { get; set; }
}

/// <summary>Railway.Models.Station, plus its type (a Common.Enums.StationType).</summary>
class StationRow
{
    public int id { get; set; }
    public int company_id { get; set; }
    public int? type { get; set; }
    public string name { get; set; }
    public string code { get; set; }
    public string address { get; set; }
    public string phone { get; set; }
    public string fax { get; set; }
    public string email { get; set; }
    public int sim_money { get; set; }
    public int value { get; set; }
    public int disp_order { get; set; }
    public string note { get; set; }
    public int version { get; set; }
    public int status { get; set; }
    public DateTime created { get; set; }
    public int create_user { get; set; }
    public DateTime modified { get; set; }
    public int modify_user { get; set; }
}

/// <summary>Railway.Models.User, plus the stations the user may see.</summary>
class UserRow
{
    public int id { get; set; }
    public string user_name { get; set; }
    public string password { get; set; }
    public int company_id { get; set; }
    public int user_group_id { get; set; }
    public List<int> station_ids { get; set; } = new();
}

class LoginBody
{
    public string user_name { get; set; }
    public string password { get; set; }
}

/// <summary>One report of a crossing: comma-separated raw data, when it happened and when it arrived.</summary>
class ValueRow
{
    public int id { get; set; }
    public int station_id { get; set; }
    public string raw_data { get; set; }
    public DateTime happened { get; set; }
    public DateTime? received { get; set; }
}

/// <summary>The data file: read on each request, written back on each change.</summary>
class Store(string path)
{
    private static readonly JsonSerializerOptions _options = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
    };

    private readonly object _gate = new();

    public Data Read()
    {
        lock (_gate) return Load();
    }

    /// <summary>Runs change on the data; a null answer from it saves the data and answers done.</summary>
    public IResult Change(Func<Data, IResult> change, string done)
    {
        lock (_gate)
        {
            var data = Load();
            var failure = change(data);
            if (failure != null) return failure;
            File.WriteAllText(path, JsonSerializer.Serialize(data, _options));
            return Results.Json(done);
        }
    }

    private Data Load() => JsonSerializer.Deserialize<Data>(File.ReadAllText(path), _options);
}

static class Msg
{
    // The first five are Common.CommonInfo's texts.
    public const string InvalidUserName = "Tên không hợp lệ!\nVui lòng kiểm tra lại.";
    public const string InvalidPassword = "Mật khẩu không hợp lệ!\nVui lòng kiểm tra lại.";
    public const string InvalidUserGroup = "Thông tin quyền truy cập không hợp lệ!\nVui lòng kiểm tra lại.";
    public const string InvalidCompany = "Thông tin xí nghiệp không hợp lệ!\nVui lòng kiểm tra lại.";
    public const string InvalidStationCode = "ID đường ngang không hợp lệ!\nVui lòng kiểm tra lại.";
    public const string InvalidStationName = "Tên ga không hợp lệ!\nVui lòng kiểm tra lại.";
    public const string BadQuery = "Tham số không hợp lệ!";
    public const string NoUser = "Không tìm thấy người dùng!";
    public const string NoStation = "Không tìm thấy đường ngang!";
    public const string Created = "Thêm mới thành công.";
    public const string Edited = "Cập nhật thành công.";
    public const string Deleted = "Xóa thành công.";
    public const string Registered = "Đăng ký thành công.";
}

static class Api
{
    /// <summary>Local time written without an offset, as the data file's times are.</summary>
    public static DateTime Now() => DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

    public static IResult Fail(string message) => Results.Json(message, statusCode: StatusCodes.Status400BadRequest);

    public static IResult NotFound(string message) => Results.Json(message, statusCode: StatusCodes.Status404NotFound);

    public static bool TryGetInt(HttpRequest r, string name, out int value) =>
        int.TryParse(r.Query[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out value);

    public static bool TryGetTime(HttpRequest r, string name, out DateTime value) =>
        DateTime.TryParse(r.Query[name], CultureInfo.InvariantCulture, DateTimeStyles.None, out value);

    /// <summary>An empty value is no bound.</summary>
    public static bool TryGetOptionalTime(HttpRequest r, string name, out DateTime? value)
    {
        value = null;
        if (string.IsNullOrEmpty(r.Query[name])) return true;
        if (!TryGetTime(r, name, out var time)) return false;
        value = time;
        return true;
    }

    /// <summary>type is a Common.Enums.StationGetType: 0 stations only, 1 crossings only, 2 all.</summary>
    public static bool TryGetType(HttpRequest r, out int type) => TryGetInt(r, "type", out type) && type is >= 0 and <= 2;

    public static bool IsOfType(StationRow s, int getType) =>
        getType == 2 || (getType == 0 && (s.type ?? 0) == (int)StationType.Station) || (getType == 1 && s.type == (int)StationType.Crossing);

    public static IEnumerable<StationRow> Ordered(IEnumerable<StationRow> stations) => stations.OrderBy(s => s.company_id).ThenBy(s => s.disp_order).ThenBy(s => s.id);

    public static List<ValueRow> InOrder(IEnumerable<ValueRow> values) => values.OrderBy(v => v.happened).ThenBy(v => v.id).ToList();

    public static DateTime Received(ValueRow v) => v.received ?? v.happened;

    public static object UserReply(UserRow u) => new { u.id, u.user_name, u.company_id, u.user_group_id };

    /// <summary>Railway.Models.report_value, plus the station's id.</summary>
    public static object ValueReply(Data data, ValueRow v)
    {
        var station = data.stations.Find(s => s.id == v.station_id);
        return new
        {
            value_id = v.id,
            v.station_id,
            station_name = station?.name ?? "",
            station_code = station?.code ?? "",
            v.raw_data,
            happened_time = v.happened,
            received_time = Received(v),
        };
    }

    /// <summary>A DataReportModel: pageCount, data and pagination (NextUrl empty on the last page).</summary>
    public static object Page(Data data, List<ValueRow> rows, int pageCount, string nextUrl, string previousUrl) => new
    {
        pageCount,
        data = rows.Select(v => ValueReply(data, v)),
        pagination = new { NextUrl = nextUrl, PreviousUrl = previousUrl },
    };

    public static IResult CheckStation(Data data, StationRow s)
    {
        if (!data.companies.Exists(c => c.id == s.company_id)) return Fail(Msg.InvalidCompany);
        if (string.IsNullOrWhiteSpace(s.name)) return Fail(Msg.InvalidStationName);
        if (string.IsNullOrWhiteSpace(s.code) || data.stations.Exists(o => o.code == s.code && o.id != s.id)) return Fail(Msg.InvalidStationCode);
        return null;
    }

    public static IResult CheckUser(Data data, UserRow u, bool newUser)
    {
        if (string.IsNullOrWhiteSpace(u.user_name) || data.users.Exists(o => o.user_name == u.user_name && (newUser || o.id != u.id)))
            return Fail(Msg.InvalidUserName);
        if (newUser && string.IsNullOrEmpty(u.password)) return Fail(Msg.InvalidPassword);
        // The groups of Common.CommonInfo: ADMINISTRATOR 1, ADMIN 2, USER 3.
        if (u.user_group_id < 1 || u.user_group_id > 3) return Fail(Msg.InvalidUserGroup);
        if (!data.companies.Exists(c => c.id == u.company_id)) return Fail(Msg.InvalidCompany);
        return null;
    }
}
