/*
 * Holds one record of six strings and a download date, each property only assigning or returning
 * its private field.
 */
using System;
namespace ZENROVIA.Model
{
	/// <summary>
	/// 采购文件合理化建议
	/// </summary>
	[Serializable]
	public partial class T_3_RatingPurFile
	{
		#region Model
		private string _uuid;
		private string _proj_id;
		private string _packgroup_id;
		private string _expert_id;
		private string _filepath;
		private string _filename;
		/// <summary>
		/// Non-nullable DateTime, so a record whose date was never assigned reports
		/// DateTime.MinValue rather than null, and a null check cannot detect it.
		/// </summary>
		private DateTime _downloaddate;
		public string UUID
		{
			set{ _uuid=value;}
			get{return _uuid;}
		}
		public string Proj_Id
		{
			set{ _proj_id=value;}
			get{return _proj_id;}
		}
		public string PackGroup_Id
		{
			set{ _packgroup_id=value;}
			get{return _packgroup_id;}
		}
		public string Expert_Id
		{
			set{ _expert_id=value;}
			get{return _expert_id;}
		}
		/// <summary>
		/// FilePath and FileName are stored separately, and nothing here joins them into a single
		/// path.
		/// </summary>
		public string FilePath
		{
			set{ _filepath=value;}
			get{return _filepath;}
		}
		public string FileName
		{
			set{ _filename=value;}
			get{return _filename;}
		}
		public DateTime DownLoadDate
		{
			set{ _downloaddate=value;}
			get{return _downloaddate;}
		}
		#endregion Model

	}
}
