/*
 * Builds an SQL Server connection string from stored settings. It either attaches a database file
 * to a local SQLEXPRESS user instance or logs in to a host. Dispose clears the settings.
 */
using System;

namespace TELDARA.DATA.SqlClient
{
	public class CommonSQLConnection: SQLConnection,IDisposable
	{
		private bool m_Local	  ;
		internal System.String m_ServerHost;	 
		internal System.String m_DBName	;		 
		internal System.String m_UserID  ; 
		internal System.String m_Password;	  
		         
		public CommonSQLConnection(System.String server,System.String uid,System.String pwd,System.String db,bool local)	   
		{	  
			m_ServerHost =server	;
			m_UserID    =uid		;
			m_Password   =pwd		;
			m_DBName     =db		;
			m_Local		 =local;
		}
		/// <summary>
		/// 链接
		/// </summary>
		public override string ConnectionString
		{	
			// In local mode only m_DBName is used, as the attached file path; host, user and
			// password are ignored.
			get 
			{
				//本地or远端
				if(this.m_Local)
					return "Data Source=.\\SQLEXPRESS;AttachDbFilename="+m_DBName+";Integrated Security=True;User Instance=True";
				else
					return string.Format("server={0};uid={1};pwd={2};database={3}",m_ServerHost,m_UserID,m_Password,m_DBName);
			}	
		}

		#region IDisposable 成员

		/// <summary>
		/// As an explicit interface member, this method cannot be reached again through
		/// this.Dispose() below; that call binds to a Dispose visible on the class.
		/// </summary>
		void IDisposable.Dispose()
		{
			m_ServerHost=null;
			m_UserID=null;
			m_Password=null	;
			m_DBName=null	;
			//父类资源回收
			this.Dispose();
		}

		#endregion
	}
}
