using TELDARA.ENUM.EnumList;

namespace TELDARA.SYSTEM.Sort.Interface
{
    /// <summary>
    /// 排序接口
    /// </summary>
    public interface ISort
    {
        /// <summary>
        /// 冒泡排序
        /// </summary>
        /// <param name="args">要排序的整数数组</param>
        /// <param name="sortType">排序方式</param>
        /// <returns>整数数组</returns>
        int[] BubbleSort(int[] args, SortType sortType);

        /// <summary>
        /// 选择排序
        /// </summary>
        /// <param name="args">要排序的整数数组</param>
        /// <param name="sortType">排序方式</param>
        /// <returns>整数数组</returns>
        int[] SelectSort(int[] args, SortType sortType);

        /// <summary>
        /// 冒泡排序
        /// </summary>
        /// <param name="args">要排序的字符数组</param>
        /// <param name="sortType">排序方式</param>
        /// <returns>字符数组</returns>
        char[] BubbleSort(char[] args, SortType sortType);

        /// <summary>
        /// 选择排序
        /// </summary>
        /// <param name="args">要排序的字符数组</param>
        /// <param name="sortType">排序</param>
        /// <returns>字符数组</returns>
        char[] SelectSort(char[] args, SortType sortType);
    }
}
