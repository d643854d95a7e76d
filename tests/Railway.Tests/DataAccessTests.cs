/*
 * Calls each Common.DataAccess class against the railway web API named by RAILWAY_API_URL and
 * checks the replies against the records of its data file. Reads compare exact lists and ids, so
 * they depend on that data. The tests that create a station or a user delete it again and confirm
 * it is gone, so the lists in the other tests still hold. Paged reads follow NextUrl until it is
 * empty. A closed loopback port shows how each class reports a host it cannot reach: some return
 * null, others a result carrying a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common;
using Common.DataAccess;
using Common.Enums;
using Common.Models;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// Common.DataAccess against the railway web API stand-in (stubs/RailwayApi), which test.sh
    /// starts on a copy of its data file and names in RAILWAY_API_URL.
    /// </summary>
    public class DataAccessTests
    {
        /// <summary>
        /// The base day of the records in the data file. Tests build their times from it by adding
        /// hours and minutes.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 12, 1);

        /// <summary>
        /// The variable is read on every use, so if it is missing, only the tests that touch Host
        /// fail, each with this message.
        /// </summary>
        private static string Host =>
            Environment.GetEnvironmentVariable("RAILWAY_API_URL") ?? throw new InvalidOperationException("RAILWAY_API_URL is not set: run ./test.sh");

        private static CancellationToken None => CancellationToken.None;

        /// <summary>
        /// Fetches the full station list and picks by code. SingleOrDefault gives null when no
        /// station has that code and throws if more than one does.
        /// </summary>
        private static async Task<StationGetModel> FindStation(string code) =>
            (await StationApiDataAccess.GetAllAsync(StationGetType.All, Host, None)).Data.SingleOrDefault(s => s.code == code);

        [Fact]
        public async Task Companies()
        {
            var companies = await CompanyApiDataAccess.GetAllAsync(Host, None);
            Assert.Equal(new[] { "Xí nghiệp Đường sắt Số 1", "Xí nghiệp Đường sắt Số 2" }, companies.Select(c => c.name));
        }

        [Fact]
        public async Task StationsOfTypeAndOfUser()
        {
            // Each type filter returns only the matching records: five crossings, and a single
            // station whose code is GA1095.
            var crossings = await StationApiDataAccess.GetAllAsync(StationGetType.CrossingsOnly, Host, None);
            Assert.Equal(new[] { "Km 1098+550", "Km 1101+200", "Km 1105+730", "Km 212+300", "Km 215+480" }, crossings.Data.Select(s => s.name));
            var stations = await StationApiDataAccess.GetAllAsync(StationGetType.StationsOnly, Host, None);
            Assert.Equal("GA1095", Assert.Single(stations.Data).code);

            // User 2 owns stations 2 and 3. An unknown user id gives null Data and the server's
            // message instead of an empty list.
            var ofUser = await StationApiDataAccess.GetAllOfUserAsync(2, StationGetType.All, Host, None);
            Assert.Equal(new[] { 2, 3 }, ofUser.Data.Select(s => s.id));
            var ofNobody = await StationApiDataAccess.GetAllOfUserAsync(99, StationGetType.All, Host, None);
            Assert.Null(ofNobody.Data);
            Assert.Equal("Không tìm thấy người dùng!", ofNobody.Message);
        }

        [Fact]
        public async Task CreateEditAndDeleteAStation()
        {
            // No record in the data file has the code DN0220, so FindStation can locate the new
            // record by it. The id is left unset for creation.
            var model = new StationPostModel { company_id = 2, name = "Km 220+100", code = "DN0220", disp_order = 3 };
            Assert.Equal("Thêm mới thành công.", await StationApiDataAccess.CreateAsync(model, Host, None));
            var created = await FindStation("DN0220");
            Assert.Equal("Km 220+100", created.name);

            // Edit needs the id the server assigned, taken from the listed record.
            model.id = created.id;
            model.name = "Km 220+150";
            Assert.Equal("Cập nhật thành công.", await StationApiDataAccess.EditAsync(model, Host, None));
            Assert.Equal("Km 220+150", (await FindStation("DN0220")).name);

            // Deleting the record and then confirming FindStation returns null leaves the data as
            // it was before the test.
            Assert.Equal("Xóa thành công.", await StationApiDataAccess.DeleteAsync(created.id, Host, None));
            Assert.Null(await FindStation("DN0220"));
        }

        [Fact]
        public async Task StationChangesTheServerRefuses()
        {
            // A failed reply is a JSON string, which Create and Delete return as they return success.
            var takenCode = new StationPostModel { company_id = 1, name = "Km 1098+560", code = "DN1098" };
            // DN1098 already belongs to a crossing, so creation is refused. Station id 99 does not
            // exist, so the delete is refused.
            Assert.Equal(CommonInfo.QLDN_ERROR_INVALIDSTATIONCODE, await StationApiDataAccess.CreateAsync(takenCode, Host, None));
            Assert.Equal("Không tìm thấy đường ngang!", await StationApiDataAccess.DeleteAsync(99, Host, None));
        }

        [Fact]
        public async Task UsersListAndLogin()
        {
            var users = await UserApiDataAccess.GetAllAsync(Host, None);
            Assert.Contains(users.Data, u => u.user_name == "nhanvien1" && u.user_group_id == CommonInfo.USER);

            // Both failed logins give null Data, and the Message tells a wrong password apart from
            // an unknown user name.
            var right = await UserApiDataAccess.LoginAsync(new LoginPostModel("admin", "admin123"), Host, None);
            Assert.Equal(1, right.Data.id);
            var wrongPassword = await UserApiDataAccess.LoginAsync(new LoginPostModel("admin", "admin124"), Host, None);
            Assert.Null(wrongPassword.Data);
            Assert.Equal(CommonInfo.QLND_ERROR_INVALIDPASSWORD, wrongPassword.Message);
            var wrongName = await UserApiDataAccess.LoginAsync(new LoginPostModel("nobody", "admin123"), Host, None);
            Assert.Equal(CommonInfo.QLND_ERROR_INVALIDUSERNAME, wrongName.Message);
        }

        [Fact]
        public async Task RegisterEditProfileAndDeleteAUser()
        {
            var model = new UserPostModel { user_name = "nhanvien2", password = "pass1", company_id = 2, user_group_id = CommonInfo.USER };
            Assert.Equal("Đăng ký thành công.", await UserApiDataAccess.RegisterAsync(model, Host, None));
            // Registering the same user name a second time is refused with the invalid-user-name
            // error.
            Assert.Equal(CommonInfo.QLND_ERROR_INVALIDUSERNAME, await UserApiDataAccess.RegisterAsync(model, Host, None));
            var user = (await UserApiDataAccess.LoginAsync(new LoginPostModel("nhanvien2", "pass1"), Host, None)).Data;
            Assert.Equal(2, user.company_id);

            // EditProfile changes both the password and the group. Logging in with the new
            // password proves the password changed, and the returned user shows the new group.
            model.id = user.id;
            model.password = "pass2";
            model.user_group_id = CommonInfo.ADMIN;
            Assert.Equal("Cập nhật thành công.", await UserApiDataAccess.EditProfileAsync(model, Host, None));
            var edited = await UserApiDataAccess.LoginAsync(new LoginPostModel("nhanvien2", "pass2"), Host, None);
            Assert.Equal(CommonInfo.ADMIN, edited.Data.user_group_id);

            Assert.Equal("Xóa thành công.", await UserApiDataAccess.DeleteAsync(user.id, Host, None));
            // After deletion the same login gives null Data.
            var gone = await UserApiDataAccess.LoginAsync(new LoginPostModel("nhanvien2", "pass2"), Host, None);
            Assert.Null(gone.Data);
        }

        [Fact]
        public async Task TodaysValuesAfterALastId()
        {
            // Asks for the values after id 10. Only the later values 11 to 14 come back, on a
            // single page, and the empty NextUrl says there is no page to follow.
            var today = await ValueApiDataAccess.GetTodayDataAsync(3, Day.AddHours(15), 10, Host, None);
            Assert.Equal(1, today.Data.pageCount);
            Assert.Equal(new[] { 11, 12, 13, 14 }, today.Data.data.Select(v => v.value_id));
            Assert.Equal("Km 1101+200", today.Data.data[0].station_name);
            Assert.Equal("", today.Data.pagination.NextUrl);
        }

        [Fact]
        public async Task DataBetweenTimes()
        {
            // The window runs from 08:01 to 14:00, so the first value returned happened at
            // 08:01:30, inside the window. raw_data comes back exactly as stored.
            var data = await ValueApiDataAccess.GetDataAsync(3, 0, Day.AddHours(8).AddMinutes(1), Day.AddHours(14), Host, None);
            Assert.Equal(new[] { 4, 5, 6 }, data.Data.Select(v => v.value_id));
            Assert.Equal(new DateTime(2026, 12, 1, 8, 1, 30), data.Data[0].happened_time);
            Assert.Equal("4,2,123456__,___3_5_7,0,0,0,12____,245,243,250,248,246,244,0,245", data.Data[0].raw_data);
        }

        [Fact]
        public async Task ReportPagesUntilNextUrlIsEmpty()
        {
            var rows = new List<int>();
            var page = 1;
            DataReportModel report;
            do
            {
                // The range covers the whole day, from midnight to one second before the next
                // midnight. page++ requests the current page and then moves on, so after the first
                // fetch page is already 2, and that page's NextUrl must name pageNum=2. With 8
                // rows and 3 per page, pageCount is 3 and the pages hold 3, 3 and 2 rows.
                report = (await ValueApiDataAccess.GetReportDataAsync(2, page++, 3, Day, Day.AddDays(1).AddSeconds(-1), Host, None)).Data;
                Assert.Equal(3, report.pageCount);
                rows.AddRange(report.data.Select(v => v.value_id));
                // LyTrinh follows NextUrl by joining it to the host address.
                if (page == 2) Assert.StartsWith("/api/Values/GetReportData?stationId=2&pageNum=2&pageSize=3&", report.pagination.NextUrl);
            } while (!string.IsNullOrEmpty(report.pagination.NextUrl));
            // Across all pages the rows arrive in id order, with none repeated or skipped.
            Assert.Equal(Enumerable.Range(1, 8), rows);
        }

        [Fact]
        public async Task AnUnreachableHostGivesNullOrAMessage()
        {
            // Nothing listens on port 1 of the loopback address, so every request fails to
            // connect.
            const string closed = "http://127.0.0.1:1";
            // CompanyApiDataAccess gives null for the whole result, while StationApiDataAccess
            // returns a result with null Data and a non-empty message.
            Assert.Null(await CompanyApiDataAccess.GetAllAsync(closed, None));
            var stations = await StationApiDataAccess.GetAllAsync(StationGetType.All, closed, None);
            Assert.Null(stations.Data);
            Assert.False(string.IsNullOrEmpty(stations.Message));
        }
    }
}
