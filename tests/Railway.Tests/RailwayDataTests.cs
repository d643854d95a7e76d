using System;
using System.Linq;
using Railway.Data;
using Railway.Data.Repository;
using Railway.Models;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// The Railway.Data repositories against the SQL Server stand-in (stubs/SqlServer), which
    /// test.sh starts on 127.0.0.1:1433. Each test seeds its own rows under a fresh tag.
    /// </summary>
    public class RailwayDataTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own tag. Eight hex
        /// digits of a GUID keep station codes short. Codes are tag plus letter and names are "Ga
        /// letter tag", which is why reads filter on EndsWith(tag).
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void StationRepository_GetAllOrdersByName_GetStationInfoByCodeFindsOne()
        {
            int company = AddCompany();
            // Stations are inserted as C, B, A, so the A, B, C order asserted below can only come
            // from sorting by name, not from insertion order.
            AddStation(company, "C");
            int b = AddStation(company, "B");
            AddStation(company, "A");
            var repository = new StationRepository();

            // getAll returns every station in the database. Keeping only names that end in the tag
            // isolates this test's three stations.
            var names = repository.getAll().Select(s => s.name).Where(n => n.EndsWith(tag)).ToList();
            Assert.Equal(new[] { "Ga A " + tag, "Ga B " + tag, "Ga C " + tag }, names);

            // The checked fields are the fixed values that AddStation writes for every station
            // (disp_order 7, one shared timestamp). Only the address depends on the letter.
            Station found = repository.getStationInfoByCode(tag + "B");
            Assert.Equal(b, found.id);
            Assert.Equal(company, found.company_id);
            Assert.Equal("Street B", found.address);
            Assert.Equal(7, found.disp_order);
            Assert.Equal(new DateTime(2020, 5, 6, 7, 8, 9), found.created);
            // An unknown code yields null rather than an exception.
            Assert.Null(repository.getStationInfoByCode("none" + tag));
        }

        [Fact]
        public void ValueRepository_AddGivesNewId_GetAllFiltersAndKeepsTop()
        {
            int company = AddCompany();
            int s1 = AddStation(company, "A"), s2 = AddStation(company, "B");
            // Station s1 gets two values two days apart, and s2 gets one value an hour after s1's
            // second.
            int v1 = AddValue(s1, new DateTime(2020, 1, 1, 10, 0, 0));
            int v2 = AddValue(s1, new DateTime(2020, 1, 3, 10, 0, 0));
            int v3 = AddValue(s2, new DateTime(2020, 1, 3, 11, 0, 0));
            // Identity ids rise in insert order. The lastValueId check below relies on this.
            Assert.True(v1 > 0 && v2 > v1 && v3 > v2);
            var repository = new ValueRepository();

            var ofS1 = repository.GetAll(stationIds: new[] { s1 }).ToList();
            Assert.Equal(new[] { v1, v2 }, ofS1.Select(v => v.value_id).OrderBy(id => id));
            Assert.All(ofS1, v => Assert.Equal(tag + "A", v.station_code));
            // Passing lastValueId v1 keeps only ids after v1, so v1 itself is dropped.
            Assert.Equal(new[] { v2 }, repository.GetAll(stationIds: new[] { s1 }, lastValueId: v1).Select(v => v.value_id));
            // The start counts from its day's 00:00, the end at its own time: 2020-01-02 00:00 to 2020-01-03 10:30.
            var inRange = repository.GetAll(stationIds: new[] { s1, s2 }, startTime: new DateTime(2020, 1, 2, 15, 0, 0), endTime: new DateTime(2020, 1, 3, 10, 30, 0));
            // Traced against the window: v1 lies a day before the window's start, and v3 at 11:00
            // is past the 10:30 end. Only v2 at 10:00 remains.
            Assert.Equal(new[] { v2 }, inRange.Select(v => v.value_id));
            // recordsNum 1 caps the result even though both stations have rows.
            Assert.Single(repository.GetAll(recordsNum: 1, stationIds: new[] { s1, s2 }));
            // An empty station list gives an empty sequence, not null and not every row.
            Assert.Empty(repository.GetAll(stationIds: new int[0]));

            // A column qualified by schema and table is accepted as the sort clause.
            Assert.Equal(2, repository.GetAll(stationIds: new[] { s1 }, orderBy: "[dbo].[values].id DESC").Count());
            // A sort clause that carries a semicolon and a second statement yields null instead of
            // rows.
            Assert.Null(repository.GetAll(stationIds: new[] { s1 }, orderBy: "id; DELETE FROM stations"));
        }

        [Fact]
        public void CompanyRepository_GetAll()
        {
            int company = AddCompany();
            // Single also proves that exactly one company has the new id.
            Company found = new company_repository().GetAll().Single(c => c.id == company);
            Assert.Equal("Company " + tag, found.name);
        }

        [Fact]
        public void StationRepository_GetAllOfCompany_CountAll()
        {
            // The other company's station C must be left out of the per-company list and count.
            int company = AddCompany(), other = AddCompany();
            int a = AddStation(company, "A"), b = AddStation(company, "B");
            AddStation(other, "C");
            var repository = new station_repository();

            Assert.Contains(repository.GetAll(), s => s.id == a && s.code == tag + "A" && s.name == "Ga A " + tag);
            Assert.Equal(new[] { a, b }, repository.GetAll(company).Select(s => s.id).OrderBy(id => id));
            Assert.Equal(2, repository.CountAll(company));
            // An id that no company has counts as zero.
            Assert.Equal(0, repository.CountAll(-1));
        }

        [Fact]
        public void ValueRepositoryLatest_WithAndWithoutMinutesWindow()
        {
            int station = AddStation(AddCompany(), "A");
            int old = AddValue(station, DateTime.Now.AddHours(-1));
            var repository = new value_repository();

            report_value latest = repository.GetLatestValueByStationId(station);
            Assert.Equal(old, latest.value_id);
            Assert.Equal("Ga A " + tag, latest.station_name);
            // With a 15-minute window, a value an hour old is too old, so the result is null.
            Assert.Null(repository.GetLatestValueByStationId(station, 15));

            int fresh = AddValue(station, DateTime.Now);
            // The fresh value is now the latest, both inside the window and without one.
            Assert.Equal(fresh, repository.GetLatestValueByStationId(station, 15).value_id);
            Assert.Equal(fresh, repository.GetLatestValueByStationId(station).value_id);
        }

        int AddCompany()
        {
            return Insert("INSERT INTO companies (name) VALUES (@name)", ("@name", "Company " + tag));
        }

        int AddStation(int company, string letter)
        {
            // Only code, name and address vary by letter. Status, disp_order and both timestamps
            // are the same for every station.
            return Insert("INSERT INTO stations (company_id, code, name, address, disp_order, status, created, modified) VALUES (@company_id, @code, @name, @address, @disp_order, @status, @created, @modified)",
                ("@company_id", company), ("@code", tag + letter), ("@name", "Ga " + letter + " " + tag), ("@address", "Street " + letter),
                ("@disp_order", 7), ("@status", 4), ("@created", new DateTime(2020, 5, 6, 7, 8, 9)), ("@modified", new DateTime(2020, 5, 6, 7, 8, 9)));
        }

        static int AddValue(int station, DateTime created)
        {
            var value = new Value { station_id = station, raw_data = "1,1,1_______,___4_67_,0,0,0,1_____,120,118,0,0,0,0,0,125", happened = created };
            value.BeforeInsert();
            // created is assigned after BeforeInsert, so the stored time is the test's own
            // whatever BeforeInsert sets.
            value.created = created;
            // add takes the value by ref, and the next assertion checks that the id it returns was
            // also written back into value.
            int id = new ValueRepository().add(ref value);
            Assert.Equal(id, value.id);
            return id;
        }

        static int Insert(string sql, params (string Name, object Value)[] values)
        {
            using (var db = new SQLDBConnection())
            {
                Assert.True(db.ConnectToDB(), "no SQL Server stand-in on localhost:1433 (test.sh starts stubs/SqlServer)");
                var command = db._connection.CreateCommand();
                // Running SELECT Scope_Identity() in the same batch makes ExecuteScalar return the
                // identity of the row just inserted. It arrives as a decimal, hence
                // Convert.ToInt32.
                command.CommandText = sql + "; SELECT Scope_Identity()";
                foreach (var (name, value) in values)
                    command.Parameters.AddWithValue(name, value);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }

    /// <summary>Run by test.sh before it starts the SQL Server stand-in.</summary>
    [Trait("SqlServer", "none")]
    public class RailwayDataNoServerTests
    {
        [Fact]
        public void Repository_GivesNullWhenNoServerAnswers()
        {
            // With no server, getAll gives null rather than throwing or returning an empty list.
            Assert.Null(new StationRepository().getAll());
        }
    }
}
