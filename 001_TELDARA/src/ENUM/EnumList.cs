namespace TELDARA.ENUM {
	/// <summary>
	/// Shared enums; code may depend on their declaration order and values.
	/// </summary>
	public class EnumList {
		/// <summary>
		/// 排序方式
		/// </summary>
		public enum SortType {
            Desc,//降序
            Asc,//升序
        }

		/// <summary>
		/// 位置
		/// </summary>
		public enum Alignment {
			Left,//左
			Middle,//中
			Right,//右
			Top,//上
			Bottom,//下
			Center,//中心
		}

        /// <summary>
        /// 字节存储大小
        /// </summary>
        public enum ByteType {
            /// <summary>
            /// Units in ascending order starting at 0, so the ordinal can act as a power of 1024.
            /// </summary>
            B,
            KB,
            MB,
            GB,
            TB,
            Byte = B, MegaByte = MB, M = MB,
        }
	}
}
