/*
 * Checks the data-annotation messages on SCADA.Entities classes through Validator. Also checks the
 * insert and update stamps of a station, in both SCADA.Entities and Railway.Models, which must
 * give the same numbers.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using SCADA.Entities;
using Xunit;

namespace Railway.Tests
{
    /// <summary>Validation messages from the entities' attributes; the audit stamps.</summary>
    public class EntityTests
    {
        [Fact]
        public void ValidationMessageComesFromAttributes()
        {
            var c = new company { name = "Xí nghiệp 1", address = "Hà Nội", phone = "024" };
            var results = new List<ValidationResult>();
            // With validateAllProperties set to true, every attribute is checked, not only
            // Required. The company lacks just its email, so exactly one message comes back, and
            // it is the attribute's own text.
            Assert.False(Validator.TryValidateObject(c, new ValidationContext(c), results, true));
            Assert.Equal(new[] { "Vui lòng điền Email" }, results.Select(r => r.ErrorMessage));

            // 101 characters is one over the 100-character limit.
            var log = new AlarmLogModel { sms_content = new string('x', 101) };
            results.Clear();
            Assert.False(Validator.TryValidateObject(log, new ValidationContext(log), results, true));
            Assert.Equal("Nội dung SMS không được vượt quá 100 ký tự", results.Single().ErrorMessage);
        }

        [Fact]
        public void BeforeUpdateRaisesVersion()
        {
            var s = new station();
            // One insert by user 7 and two updates by user 8 leave version at 2 and status at 4.
            // The creator stays 7 and the modifier becomes 8.
            s.BeforeInsert(7);
            s.BeforeUpdate(8);
            s.BeforeUpdate(8);
            Assert.Equal((2, 4, 7, 8), (s.version, s.status, s.create_user, s.modify_user));
            Assert.True(s.modified >= s.created);
        }

        [Fact]
        public void RailwayModelsBeforeUpdateRaisesVersion()
        {
            // Railway.Models.Station must follow the same sequence and reach the same numbers as
            // SCADA.Entities.station.
            var s = new Railway.Models.Station();
            s.BeforeInsert(7);
            s.BeforeUpdate(8);
            s.BeforeUpdate(8);
            Assert.Equal((2, 4, 7, 8), (s.version, s.status, s.create_user, s.modify_user));
            Assert.True(s.modified >= s.created);
        }
    }
}
