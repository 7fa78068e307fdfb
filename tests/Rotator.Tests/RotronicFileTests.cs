/*
 * Writes a temporary Rotronic export whose second data row is dated 31 February, loads it, and
 * expects the load to succeed while keeping only the valid first row.
 */
using System;
using System.IO;
using Xunit;
using ZalnoTec;

namespace RotatorTests
{
    public class RotronicFileTests
    {
        [Fact]
        public void ARowWithAnImpossibleDateIsDropped()
        {
            string name = Path.GetTempFileName();
            File.WriteAllText(name, "Rotronic\n[#D]\n04/03/2024\t05:06:07\t45.5\t21.3\n31/02/2024\t05:07:07\t46.5\t21.4\n");
            var file = new RotronicFile(new[] { name });
            bool loaded = file.Load();
            File.Delete(name);
            Assert.True(loaded);
            Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7), Assert.Single(file.points).when);
        }
    }
}
