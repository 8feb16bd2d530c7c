/*
 * Checks that DataAccessObject.ToSql reads numbers in the thread culture, quotes text and rejects
 * an empty number.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Threading;
using COMPONENTS.Data;
using PROJETO.DataAccessObjects;
using Xunit;

namespace PraOnde.Tests
{
    public class DataAccessObjectTests
    {
        [Fact]
        public void ToSqlReadsNumbersInTheSiteCultureQuotesTextAndRefusesWhatIsNoNumber()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            // Built with no constructor run, so ToSql must need none of the object's state.
            DataAccessObject dao = (DataAccessObject)FormatterServices.GetUninitializedObject(typeof(DataAccessObject));
            // In pt-BR '.' groups thousands and ',' marks decimals, so 1.234,5 becomes 1234.5.
            Assert.Equal("1234.5", dao.ToSql("1.234,5", FieldType.Number));
            Assert.Equal("'d''Ávila'", dao.ToSql("d'Ávila", FieldType.Text));
            Assert.Throws<FormatException>(() => dao.ToSql("", FieldType.Number));
        }
    }
}
