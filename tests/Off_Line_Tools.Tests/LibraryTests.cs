using TELDARA.ENUM;
using TELDARA.SYSTEM.Sort;
using Xunit;

namespace Off_Line_Tools.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SortOrdersBothWays()
        {
            var sort = new Sort();
            Assert.Equal(new[] { 1, 2, 3, 5 }, sort.BubbleSort(new[] { 3, 1, 5, 2 }, EnumList.SortType.Asc));
            Assert.Equal(new[] { 5, 3, 2, 1 }, sort.SelectSort(new[] { 3, 1, 5, 2 }, EnumList.SortType.Desc));
            Assert.Equal("dcba", new string(sort.BubbleSort("bdac".ToCharArray(), EnumList.SortType.Desc)));
        }
    }
}
