/*
 * Sorts int and char arrays in place with bubble sort or selection sort, ascending or descending.
 * Each method changes the array it receives and returns that same reference. Any sort type other
 * than Asc is sorted in descending order. An empty or one-element array passes through untouched,
 * and a null array throws.
 */
using TELDARA.SYSTEM.Sort.Interface;
using TELDARA.ENUM;

namespace TELDARA.SYSTEM.Sort
{
    /// <summary>
    /// 类名：Sort
    /// 功能：该项目主要实现排序功能
    /// 当前已经实现的排序有：选择排序，冒泡排序
    /// </summary>
    public class Sort : ISort
    {
        #region int类型的冒泡排序
        /// <summary>
        /// int型数组的冒泡排序
        /// </summary>
        /// <param name="args">待排序的数组</param>
        /// <param name="sortType">指定排序类型--升序或降序</param>
        /// <returns>排序好的数组</returns>
        public int[] BubbleSort(int[] args, EnumList.SortType sortType)
        {
            // Holds one element while two neighbours are swapped.
            int temp = 0;

            // Pass k leaves the k-th largest value (smallest if descending) in its final place at
            // the end, so each pass scans one fewer element.
            for (int sortTime = 1; sortTime < args.Length; sortTime++)
            {
                // Stops at Length - sortTime - 1 so that index + 1 stays inside the unsorted part.
                for (int loopArrayIndex = 0; loopArrayIndex < args.Length - sortTime; loopArrayIndex++)
                {
                    // The direction is checked on every comparison; every value other than Asc
                    // falls into the descending branch.
                    if (sortType == EnumList.SortType.Asc)
                    {
                        // Strict comparison, so equal neighbours are never swapped and their order
                        // is kept.
                        if (args[loopArrayIndex] > args[loopArrayIndex + 1])
                        {
                            temp = args[loopArrayIndex];
                            args[loopArrayIndex] = args[loopArrayIndex + 1];
                            args[loopArrayIndex + 1] = temp;
                        }
                    }
                    else
                    {
                        if (args[loopArrayIndex] < args[loopArrayIndex + 1])
                        {
                            temp = args[loopArrayIndex];
                            args[loopArrayIndex] = args[loopArrayIndex + 1];
                            args[loopArrayIndex + 1] = temp;
                        }
                    }
                }
            }

            // Same array instance that was passed in, now sorted.
            return args;
        }
        #endregion

        #region int类型的选择排序
        /// <summary>
        /// int型数组的选择排序
        /// </summary>
        /// <param name="args">待排序的数组</param>
        /// <param name="sortType">指定排序类型--升序或降序</param>
        /// <returns>排序好的数组</returns>
        public int[] SelectSort(int[] args, EnumList.SortType sortType)
        {
            //定义排序临时数
            int unSortLastNum;      // 升序时当前位置的最小数
            // Running maximum used by the descending branch; unSortLastNum plays the same role
            // when ascending.
            int unSortLastMinNum;   // 降序时当前位置的最大数
            // Position of the current candidate; this is updated but never read to decide a swap.
            int unSortLastIndex;    // 升序时当前位置的数的索引
            int unSortLastMinIndex; // 降序时当前位置的数的索引

            //排序临时数
            int temp = 0;

            // Fixes one position per outer pass: after pass i, args[i] holds the smallest (or
            // largest) value of args[i..end].
            for (int loopArrayIndex = 0; loopArrayIndex < args.Length; loopArrayIndex++)
            {
                // Both trackers start from the element currently at the position being filled.
                unSortLastNum = unSortLastMinNum = args[loopArrayIndex];
                unSortLastIndex = unSortLastMinIndex = loopArrayIndex;

                for (int newLoopArrayIndex = loopArrayIndex + 1; newLoopArrayIndex < args.Length; newLoopArrayIndex++)
                {
                    if (sortType == EnumList.SortType.Asc)
                    {
                        // Swaps as soon as a smaller value turns up instead of waiting for the end
                        // of the scan. Example [3,1,2]: i=0 swaps 3 and 1 to give [1,3,2]; then
                        // i=1 swaps 3 and 2 to give [1,2,3].
                        if (args[newLoopArrayIndex] < unSortLastNum)
                        {
                            temp = unSortLastNum;
                            unSortLastNum = args[newLoopArrayIndex];
                            unSortLastIndex = newLoopArrayIndex;

                            // Writes the new candidate into the fixed position and moves the old
                            // one to where the candidate was.
                            args[loopArrayIndex] = unSortLastNum;
                            args[newLoopArrayIndex] = temp;
                        }
                    }
                    else
                    {
                        // Mirror of the ascending case: a larger value replaces the candidate, so
                        // [1,3,2] becomes [3,1,2] and then [3,2,1].
                        if (args[newLoopArrayIndex] > unSortLastMinNum)
                        {
                            temp = unSortLastMinNum;
                            unSortLastMinNum = args[newLoopArrayIndex];
                            unSortLastMinIndex = newLoopArrayIndex;

                            args[loopArrayIndex] = unSortLastMinNum;
                            args[newLoopArrayIndex] = temp;
                        }
                    }
                }
            }

            // The input array is returned after being sorted in place.
            return args;
        }
        #endregion

        #region 字符串类型的冒泡排序
        /// <summary>
        /// 字符串类型的冒泡排序
        /// </summary>
        /// <param name="args">待排序的数组</param>
        /// <param name="sortType">指定排序类型--升序或降序</param>
        /// <returns>排序好的数组</returns>
        public char[] BubbleSort(char[] args, EnumList.SortType sortType)
        {
            //定义排序临时数
            char temp;

            //进行比较
            for (int sortTime = 1; sortTime < args.Length; sortTime++)
            {
                // Same pass structure as the int version, with chars compared by UTF-16 code
                // value.
                for (int loopArrayIndex = 0; loopArrayIndex < args.Length - sortTime; loopArrayIndex++)
                {
                    if (sortType == EnumList.SortType.Asc)
                    {
                        // Ordinal order, so uppercase sorts before lowercase: 'B' (66) comes
                        // before 'a' (97).
                        if (args[loopArrayIndex] > args[loopArrayIndex + 1])
                        {
                            temp = args[loopArrayIndex];
                            args[loopArrayIndex] = args[loopArrayIndex + 1];
                            args[loopArrayIndex + 1] = temp;
                        }
                    }
                    else
                    {
                        if (args[loopArrayIndex] < args[loopArrayIndex + 1])
                        {
                            temp = args[loopArrayIndex];
                            args[loopArrayIndex] = args[loopArrayIndex + 1];
                            args[loopArrayIndex + 1] = temp;
                        }
                    }
                }
            }

            // The input char array is returned after being sorted in place.
            return args;
        }
        #endregion

        #region 字符串类型的选择排序
        /// <summary>
        /// 字符串类型的选择排序
        /// </summary>
        /// <param name="args">待排序的数组</param>
        /// <param name="sortType">指定排序类型--升序或降序</param>
        /// <returns>排序好的数组</returns>
        public char[] SelectSort(char[] args, EnumList.SortType sortType)
        {
            //定义排序临时数
            char unSortLastChar, unSortLastMinChar;
            // Indexes are tracked alongside the chars but do not affect the result.
            int unSortLastCharIndex, unSortLastMinCharIndex;
            char temp;

            // Each outer pass places the smallest (or largest) remaining char at loopArrayIndex.
            for (int loopArrayIndex = 0; loopArrayIndex < args.Length; loopArrayIndex++)
            {
                unSortLastChar = unSortLastMinChar = args[loopArrayIndex];
                unSortLastCharIndex = unSortLastMinCharIndex = loopArrayIndex;

                for (int newLoopArrayIndex = loopArrayIndex + 1; newLoopArrayIndex < args.Length; newLoopArrayIndex++)
                {
                    if (sortType == EnumList.SortType.Asc)
                    {
                        // Swaps immediately on each smaller char: "cab" goes to "acb", then "abc".
                        if (args[newLoopArrayIndex] < unSortLastChar)
                        {
                            temp = unSortLastChar;
                            unSortLastChar = args[newLoopArrayIndex];
                            unSortLastCharIndex = newLoopArrayIndex;

                            args[loopArrayIndex] = unSortLastChar;
                            args[newLoopArrayIndex] = temp;
                        }
                    }
                    else
                    {
                        // Descending: "abc" goes to "bac", "cab", then "cba".
                        if (args[newLoopArrayIndex] > unSortLastMinChar)
                        {
                            temp = unSortLastMinChar;
                            unSortLastMinChar = args[newLoopArrayIndex];
                            unSortLastMinCharIndex = newLoopArrayIndex;

                            args[loopArrayIndex] = unSortLastMinChar;
                            args[newLoopArrayIndex] = temp;
                        }
                    }
                }
            }

            // The input char array is returned after being sorted in place.
            return args;
        }
        #endregion

    }
}
