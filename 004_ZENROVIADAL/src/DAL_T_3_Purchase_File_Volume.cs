/*
 * Keeps volume names for each project and pack group in T_3_Purchase_File_Volume. It offers
 * insert, update, lookup, list and duplicate-check methods, all built as formatted SQL with values
 * escaped by SqlText. A static instance field holds one shared object. Update matches on project,
 * pack group and purchase-file id together, while the lookup matches only on project and pack
 * group.
 */
using System;
using System.Data;
using TELDARA;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using MySql.Data.MySqlClient;
using System.Collections.Generic;

namespace ZENROVIA.DAL
{
    public class DAL_T_3_Purchase_File_Volume : DalBase
    {
        /// <summary>
        /// Created once when the type is first used and shared by all callers who reach it through
        /// this field.
        /// </summary>
        public static DAL_T_3_Purchase_File_Volume instance=new DAL_T_3_Purchase_File_Volume();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value becomes an empty string, and single quotes are doubled. For example,
            // Vol 'A' becomes Vol ''A''.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        public void InsertT_3_Purchase_File_Volume(T_3_Purchase_File_Volume model)
        {
            string strSql = "Insert into T_3_Purchase_File_Volume(UUID,PurchaseFile_Id,Proj_Id,PackGroup_Id,Vol_Name)";
            // Placeholder order must follow the column list: UUID, PurchaseFile_Id, Proj_Id,
            // PackGroup_Id, Vol_Name.
            strSql += string.Format(" values('{0}','{1}','{2}','{3}','{4}') ", SqlText(model.UUID), SqlText(model.PurchaseFile_Id),
                SqlText(model.Proj_Id), SqlText(model.PackGroup_Id), SqlText(model.Vol_Name));
            DataAccess.ExecuteNonQuery(strSql);
        }

        private void DeleteT_3_Purchase_File_Volume(string Proj_Id)
        {
            // Removes every volume of the project, whatever its pack group.
            string strSql = string.Format("delete from T_3_Purchase_File_Volume where Proj_Id='{0}'", SqlText(Proj_Id));
            DataAccess.ExecuteNonQuery(strSql);
        }

        public void UpdateT_3_Purchase_File_Volume(T_3_Purchase_File_Volume model)
        {
            // Only Vol_Name changes, and all three keys must match or no row is updated.
            string strSql = string.Format("Update T_3_Purchase_File_Volume set Vol_Name='{0}' where Proj_Id='{1}' and PackGroup_Id='{2}' and PurchaseFile_Id ='{3}'", 
                SqlText(model.Vol_Name), SqlText(model.Proj_Id), SqlText(model.PackGroup_Id),SqlText(model.PurchaseFile_Id));
            DataAccess.ExecuteNonQuery(strSql);
        }

        public string GetFile_Volume(string projId, string PackGroup_Id)
        {
            string strSql = string.Format("select Vol_Name from T_3_Purchase_File_Volume where Proj_Id='{0}' and PackGroup_Id='{1}'", 
                SqlText(projId),SqlText(PackGroup_Id));
            // When several rows share the project and pack group, the first row's Vol_Name is
            // returned.
            return (string)DataAccess.ExecuteScalar(strSql);
        }

       public IList<T_3_Purchase_File_Volume> GetListByProjID(string proj_ID, string purchaseFile_Id)
       {
           string strSql = string.Format("select * from T_3_Purchase_File_Volume where Proj_Id='{0}' and purchaseFile_Id='{1}'", SqlText(proj_ID),
           SqlText(purchaseFile_Id));

           IList<T_3_Purchase_File_Volume> ListVolumeTemp = new List<T_3_Purchase_File_Volume>();
           // The reader needs an open connection, so it is opened here when closed.
           if (DataAccess.IsClosed)
               DataAccess.Open();
           IDataReader drVolume = DataAccess.ExecuteReader(strSql);
           // Each row becomes a new model object. Columns are converted with ToString, so a
           // database null becomes an empty string.
           while (drVolume.Read())
           {
               T_3_Purchase_File_Volume t_FileVolumeTemp = new T_3_Purchase_File_Volume();
               t_FileVolumeTemp.UUID = drVolume["UUID"].ToString();
               t_FileVolumeTemp.PurchaseFile_Id = drVolume["PurchaseFile_Id"].ToString();
               t_FileVolumeTemp.Proj_Id = drVolume["Proj_Id"].ToString();
               t_FileVolumeTemp.PackGroup_Id = drVolume["PackGroup_Id"].ToString();
               t_FileVolumeTemp.Vol_Name = drVolume["Vol_Name"].ToString();
               ListVolumeTemp.Add(t_FileVolumeTemp);
           }
           return ListVolumeTemp;
       }

       /// <summary>
       /// 检查是否存在记录
       /// </summary>
       public bool CheckData(ZENROVIA.Model.T_3_Purchase_File_Volume model)
       {
           // A name counts as a duplicate only within the same project.
           string strSql = string.Format("select count(*) from  T_3_Purchase_File_Volume where Proj_Id='{0}' and Vol_Name='{1}' ", SqlText(model.Proj_Id),SqlText(model.Vol_Name));

           // Returns true when the count cast to int is at least 1.
           return ((int)this.DataAccess.ExecuteScalar(strSql.ToString())) > 0;
       }

    }
}
