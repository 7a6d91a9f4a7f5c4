using TELDARA.ENUM;

namespace TELDARA.SYSTEM.Sort.Interface
{
    /// <summary>
    /// 类名：ISort
    /// 功能：排序功能接口
    /// </summary>
    public interface ISort
    {
        /// <summary>
        /// int型数组的选择排序
        /// </summary>
        /// <param name="args">待排序的数组</param>
        /// <param name="sortType">指定排序类型--升序或降序</param>
        /// <returns>排序好的数组</returns>
        int[] SelectSort(int[] args, EnumList.SortType sortType);

        /// <summary>
        /// int型数组的冒泡排序
        /// </summary>
        /// <param name="args">待排序的数组</param>
        /// <param name="sortType">指定排序类型--升序或降序</param>
        /// <returns>排序好的数组</returns>
        int[] BubbleSort(int[] args, EnumList.SortType sortType);

        /// <summary>
        /// 字符串类型的选择排序
        /// </summary>
        /// <param name="args">待排序的数组</param>
        /// <param name="sortType">指定排序类型--升序或降序</param>
        /// <returns>排序好的数组</returns>
        char[] SelectSort(char[] args, EnumList.SortType sortType);

        /// <summary>
        /// 字符串类型的冒泡排序
        /// </summary>
        /// <param name="args">待排序的数组</param>
        /// <param name="sortType">指定排序类型--升序或降序</param>
        /// <returns>排序好的数组</returns>
        char[] BubbleSort(char[] args, EnumList.SortType sortType);
    }
}
