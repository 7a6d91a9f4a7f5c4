/*
 * Manages purchase-file attachment rows in T_3_Purchase_File_Attach, the links to them held in
 * T_3_PackGroup_Info.PURCHASE_FILE_ID, and expert download records in T_3_RatingPurFile.
 * Statements are assembled as text and run through the inherited DataAccess, with values passed
 * through EscapeSql except the raw where clause of GetProgromTable. Most methods log the failing
 * statement and throw a generic exception. UpdatePurchaseFileAttachByProjID and
 * ExistAttachIdIsNull log and return 0 or false. CheckData, GetProgromTable and the two
 * RatingPurFile methods let errors propagate unlogged. UpdatePackageGroupFile_ID calls
 * UpdateUpdatePackageGroupFileIdIsNull first, to clear every existing link to the new file id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZENROVIA.Model;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace ZENROVIA.DAL
{
   public class DAL_T_3_Purchase_File_Attach:ZENROVIA.CommClass.DalBase 
    {
       /// <summary>
       /// 初始化类
       /// </summary>
       public DAL_T_3_Purchase_File_Attach() { }
       /// <summary>
       /// 检查在数据库中是否已经存在记录，以便插入时候判断
       /// </summary>
       /// <param name="model">要检查的对象</param>
       /// <returns></returns>
       public bool CheckData(T_3_Purchase_File_Attach model)
       {
           StringBuilder strSql = new StringBuilder();
           // Counts attachment rows that match both the project id and the attachment id, so true
           // means that pair is already stored.
           strSql.AppendFormat(" select count(*) from  T_3_Purchase_File_Attach where Proj_Id='{0}' ",
               EscapeSql(model.PROJ_ID));
           strSql.Append(" and PurchaseFile_Attach_Id = '" + EscapeSql(model.PURCHASEFILE_ATTACH_ID) + "'");
           // The (int) unboxing cast expects the provider to return count(*) as a 32-bit integer;
           // any other numeric type throws InvalidCastException.
           return (int)DataAccess.ExecuteScalar(strSql.ToString()) > 0;
       }

       /// <summary>
       /// 插入采购文件附件数据
       /// </summary>
       /// <param name="model">要插入的采购文件附件对象的对象</param>
       /// <returns></returns>
       public bool Insert(T_3_Purchase_File_Attach model)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append(" INSERT INTO T_3_Purchase_File_Attach (UUID,PurchaseFile_Attach_Id,Proj_Id,PurchaseFile_Nm,PurchaseFile_Attach,Creater_Id,Create_Time,PurchaseFile_Id,PurchaseFile_Attach_All,PurchaseFile_Path)");
           // Every value, CREATE_TIME included, goes through EscapeSql, so it is stored as its
           // ToString text and a null becomes an empty string.
           strSql.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}')",
               EscapeSql(model.UUID), EscapeSql(model.PURCHASEFILE_ATTACH_ID), EscapeSql(model.PROJ_ID), EscapeSql(model.PURCHASEFILE_NM), EscapeSql(model.PURCHASEFILE_ATTACH), EscapeSql(model.CREATER_ID), EscapeSql(model.CREATE_TIME),
               EscapeSql(model.PURCHASEFILE_ID), EscapeSql(model.PURCHASEFILE_ATTACH_ALL), EscapeSql(model.PURCHASEFILE_PATH));
           try
           {
               // True when at least one row was inserted; on failure the statement and message are
               // logged and a generic exception replaces the original.
               return base.DataAccess.ExecuteNonQuery(strSql.ToString()) > 0;
           }
           catch (Exception ex)
           {
               ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + strSql.ToString() + "时出错，\n错误原因为：" + ex.Message);
               throw new Exception("执行错误，请联系系统人员检查！");
           }
       }

       /// <summary>
       /// 更新采购文件附件Id
       /// </summary>
       /// <param name="model">要更新的采购文件附件对象</param>
       /// <returns></returns>
       public bool Update(T_3_Purchase_File_Attach model)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append(" update T_3_Purchase_File_Attach ");
           // This rewrites the attachment id itself, not any file field.
           strSql.Append(" set PurchaseFile_Attach_Id = '" + EscapeSql(model.PURCHASEFILE_ATTACH_ID) + "'");
           strSql.Append(" where Proj_Id = '" + EscapeSql(model.PROJ_ID) + "'");
           // Without a UUID the filter is the project alone, so every attachment row of the
           // project receives the same attachment id.
           if (!string.IsNullOrEmpty(model.UUID))
               strSql.Append(" and UUID = '" + EscapeSql(model.UUID) + "'");
           try
           {
               return base.DataAccess.ExecuteNonQuery(strSql.ToString()) > 0;
           }
           catch (Exception ex)
           {
               ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + strSql.ToString() + "时出错，\n错误原因为：" + ex.Message);
               throw new Exception("执行错误，请联系系统人员检查！");
           }
       }

       /// <summary>
       /// 根据_proj_id查询采购文件附件数据
       /// </summary>
       /// <returns>返回查询结果集</returns>
       public DataSet GetPurchaseFileAttachData(string _proj_id)
       {
           DataSet _ds = new DataSet();
           StringBuilder _sql = new StringBuilder();
           // RowNum is the constant 1 on every row, and Column6 and Column7 carry fixed "modify"
           // and "save" label text on each row.
           _sql.Append(" select 1 as RowNum,c.Project_Nm,b.PURCHASEFILE_NM,d.PackGroup_Nm,b.proj_id,b.PurchaseFile_Path,b.PURCHASEFILE_ATTACH_ID,'修 改' as Column6,'保 存' as Column7 ");
           _sql.Append(" from (((T_3_Purchase_File_Attach as b ");
           _sql.Append(" left join T_3_Proj_Info as c on b.proj_id = c.proj_id) ");
           _sql.Append(" left join T_3_PackGroup_Info as d on b.proj_id = d.proj_id  ");
           // Package groups join on both project id and a matching PURCHASE_FILE_ID, so an
           // attachment linked to several groups yields one row per group.
           _sql.Append(" and b.PURCHASEFILE_ATTACH_ID = d.PURCHASE_FILE_ID) ");
           // Although TableLog is left-joined, the State filter below is not true for a NULL
           // State, so attachments without a TableLog row are dropped.
           _sql.Append(" left join TableLog f on b.UUID = f.Table_UUID )");
           _sql.Append(" where b.proj_id = '" + EscapeSql(_proj_id) + "'");
           _sql.Append(" and  f.State <> 16");//表明任务状态
           try
           {
               _ds = base.DataAccess.ExecuteDataset(_sql.ToString());
               return _ds;
           }
           catch (Exception ex)
           {
               ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + _sql.ToString() + "时出错，\n错误原因为：" + ex.Message);
               throw new Exception("执行异常，请联系系统人员检查");
           }
       }

       /// <summary>
       /// 更新采购文件和项目附件表
       /// </summary>
       /// <param name="_proj_id"> 项目Id </param>
       /// <param name="_old_file_ID"> 旧的fileId </param>
       /// <param name="_new_file_ID"> 新的fileId </param>
       /// <param name="_list"> 存放标段iD 的字典结合 </param>
       /// <returns></returns>
       public int UpdatePackageGroupFile_ID(string _proj_id, string _old_file_ID, string _new_file_ID, IDictionaryManager<string, string> _list)
       {
           int _num = 0;
           // All package groups of the project that point at the new id are cleared first; that
           // call returns true whenever it does not throw, so the loop then runs.
           if (UpdateUpdatePackageGroupFileIdIsNull(_proj_id,_new_file_ID))
           {
               // Only the dictionary keys are used, as package-group ids; the values are ignored.
               foreach (KeyValuePair<string, string> kpv in _list.Dictionary)
               {
                   string key = kpv.Key;
                   StringBuilder _sql = new StringBuilder();
                   _sql.Append(" Update T_3_PackGroup_Info b set b.PURCHASE_FILE_ID ='" + EscapeSql(_new_file_ID) + "'");
                   _sql.Append(" where b.Proj_Id ='" + EscapeSql(_proj_id) + "'");
                   _sql.Append(" and b.PackGroup_Id ='" + EscapeSql(key) + "'");
                   // With an old id given, a group is re-pointed only if it still holds that old
                   // id; with none, the group is re-pointed whatever it holds.
                   if (!string.IsNullOrEmpty(_old_file_ID))
                   {
                       _sql.Append(" and b.PURCHASE_FILE_ID ='" + EscapeSql(_old_file_ID) + "'");
                   }
                   try
                   {
                       int _num1 = base.DataAccess.ExecuteNonQuery(_sql.ToString());
                       // The result counts package groups whose update touched a row: three keys
                       // of which two match gives 2.
                       if (_num1 > 0)
                           _num++;
                   }
                   catch (Exception ex)
                   {
                       _num = 0;
                       ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + _sql.ToString() + "时出错，\n错误原因为：" + ex.Message);
                       throw new Exception("执行过程中错误，请联系系统人员检查！");
                   }
               }
           }
           return _num;
       }

       /// <summary>
       /// 根据项目查询项目附件查询方法
       /// </summary>
       /// <param name="_proj_id"></param>
       /// <returns>返回对应项目的表</returns>
       public DataTable SelectAttachData(string _proj_id)
       {
           DataTable _querySeleFile = new DataTable();
           StringBuilder _sql = new StringBuilder();
           _sql.Append(" select * from T_3_Purchase_File_Attach ");
           _sql.Append(" where proj_id ='" + EscapeSql(_proj_id) + "'");
           try
           {
               // Returns the first result table, which is empty when the project has no
               // attachments.
               _querySeleFile = base.DataAccess.ExecuteDataset(_sql.ToString()).Tables[0];
               return _querySeleFile;
           }
           catch (Exception ex)
           {
               ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + _sql.ToString() + "时出错，\n错误原因为：" + ex.Message);
               throw new Exception("执行异常，请联系系统人员检查");
           }
       }

       /// <summary>
       /// 更新状态表
       /// </summary>
       /// <param name="_proj_id">项目Id</param>
       /// <returns>返回一个条数</returns>
       public int UpdateAttachState(string _proj_id)
       {
           StringBuilder _sql = new StringBuilder();
           // Marks every attachment of the project with OpperationState '1' and returns how many
           // rows changed.
           _sql.Append("update T_3_Purchase_File_Attach set OpperationState = '1' ");
           _sql.Append(" where proj_id ='" + EscapeSql(_proj_id) + "'");
           try
           {
               return base.DataAccess.ExecuteNonQuery(_sql.ToString());
           }
           catch (Exception ex)
           {
               ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + _sql.ToString() + "时出错，\n错误原因为：" + ex.Message);
               throw new Exception("执行异常，请联系系统人员检查");
           }
       }

       /// <summary>
       /// 将标段表中指向该附件的采购文件Id置空
       /// </summary>
       /// <param name="_proj_id">项目Id</param>
       /// <param name="_attach_id">附件Id</param>
       /// <returns>返回一个正确与否的判断值</returns>
       public bool UpdateUpdatePackageGroupFileIdIsNull(string _proj_id, string _attach_id)
       {
            StringBuilder _sql = new StringBuilder();
            // Links are cleared to an empty string, not NULL, so ExistAttachIdIsNull, which counts
            // NULL ids, does not count these groups.
            _sql.Append(" update T_3_PackGroup_Info set PURCHASE_FILE_ID = '' ");
            _sql.Append(" where Proj_Id ='" + EscapeSql(_proj_id) + "'");
            _sql.Append(" and PURCHASE_FILE_ID ='" + EscapeSql(_attach_id) + "'");
            try
            {
                // Any non-negative count, zero matches included, is success; failures are logged
                // and rethrown as a generic exception.
                return base.DataAccess.ExecuteNonQuery(_sql.ToString()) >= 0;
            }
            catch (Exception ex)
            {
                ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + _sql.ToString() + "时出错，\n错误原因为：" + ex.Message);
                throw new Exception("执行异常，请联系系统人员检查");
            }
            
       }

       /// <summary>
       /// Returns every column of the attachment table; strWhere is appended as raw SQL without
       /// escaping, a blank string returns all rows, and a null one throws on Trim.
       /// </summary>
       public DataSet GetProgromTable(string strWhere)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("select * ");
           strSql.Append(" FROM T_3_Purchase_File_Attach ");
           if (strWhere.Trim() != "")
           {
               strSql.Append(" where " + strWhere);
           }
           return DataAccess.ExecuteDataset(strSql.ToString());
       }

       /// <summary>
       /// 由项目Id和标段Id获取文件名
       /// </summary>
       /// <param name="projID">项目Id</param>
       /// <param name="packID">包Id</param>
       /// <returns></returns>
       public string GetFileNameByProjIDAndPackID(string projID, string packID)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("select a.PurchaseFile_Attach from  T_3_Purchase_File_Attach as a ");
           // The filter on b makes the left join behave like an inner join, so only attachments
           // linked to the given package group are found.
           strSql.Append("left join T_3_PackGroup_Info b on a.Proj_Id = b.Proj_Id and a.PurchaseFile_Attach_Id = b.PurChase_File_Id ");
           strSql.Append("where b.Proj_Id ='" + EscapeSql(projID) + "' ");
           strSql.Append("and b.PackGroup_Id = '" + EscapeSql(packID) + "'");
           try
           {
               // Only the first column of the first row is returned, which gives one file name
               // even when several attachments match.
               return (string)DataAccess.ExecuteScalar(strSql.ToString());
           }
           catch (Exception ex)
           {
               ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + strSql.ToString() + "时出错，\n错误原因为：" + ex.Message);
               throw new Exception("执行异常，请联系系统人员检查");
           }
       }

       /// <summary>
       /// 更新数据库中文件
       /// 默认采购文件更新PURCHASEFILE_ATTACH_ALL，否则更新PurchaseFile_Attach
       /// </summary>
       /// <param name="id">项目Id</param>
       /// <param name="_attach_id">附件Id</param>
       /// <param name="strValue">要写入的值</param>
       /// <param name="isDefaultFile">是否默认采购文件</param>
       /// <returns></returns>
       public int UpdatePurchaseFileAttachByProjID(string id, string _attach_id, string strValue, bool isDefaultFile)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("update T_3_Purchase_File_Attach ");
           if(isDefaultFile)
            strSql.AppendFormat("set PURCHASEFILE_ATTACH_ALL ='{0}' ",EscapeSql(strValue));
           else
               strSql.AppendFormat( " set PurchaseFile_Attach ='{0}' ",EscapeSql(strValue));
           strSql.Append(" where Proj_Id='" + EscapeSql(id) + "'");
           // With an empty attachment id, the value is written to every attachment row of the
           // project.
           if (!string.IsNullOrEmpty(_attach_id))
               strSql.Append(" and PurchaseFile_Attach_Id='" + EscapeSql(_attach_id) + "'");
           try
           {
               return DataAccess.ExecuteNonQuery(strSql.ToString());
           }
           catch
           {
               ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + strSql.ToString() + "时出错！");
               return 0;
           }
       }

       /// <summary>
       /// 查询方法
       /// 通过项目号查询采购文件ID是否关联标段表，将标段，采购文件相关的数据读出
       /// </summary>
       /// <param name="proid"></param>
       /// <param name="attach_id"></param>
       /// <returns></returns>
       public DataTable GetPackageNmUnionAttachFile(string proid,string attach_id)
       {
           DataTable _middleTable = new DataTable();
           StringBuilder _sql = new StringBuilder();
           // Only package-group columns are selected; the rows are the project's groups that point
           // at attach_id, repeated once per matching attachment row when several share that id.
           _sql.Append(" select b.* from T_3_PackGroup_Info as b ");
           _sql.Append(" left join T_3_Purchase_File_Attach c on b.Proj_Id = c.Proj_Id and b.PurChase_File_Id = c.PurchaseFile_Attach_Id ");
           _sql.Append(" where b.Proj_Id = '" + EscapeSql(proid) +"'");
           _sql.Append(" and b.PurChase_File_Id = '" + EscapeSql(attach_id) + "'");
           try
           {
               _middleTable = base.DataAccess.ExecuteDataset(_sql.ToString()).Tables[0];
           }
           catch (Exception ex)
           {
               ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + _sql.ToString() + "时，出错！\n出错原因为：" + ex.Message);
               throw new Exception("数据库执行错误");
           }
           return _middleTable;
       }
       
        /// <summary>
       /// 方法，查询附件中是否有标段对应的没有采购文件Id
       /// 如果有，先插入采购文件
       /// </summary>
       /// <param name="projid"></param>
       /// <returns></returns>
       public bool ExistAttachIdIsNull(string projid)
        {
            int _num=0;
            StringBuilder _sql = new StringBuilder();
            _sql.Append(" select count(1) as Num from T_3_PackGroup_Info b ");
            _sql.Append(" where b.Proj_Id = '" + EscapeSql(projid) + "'");
            // Only NULL ids count; empty strings are not matched.
            _sql.Append(" and b.PurChase_File_Id is null ");
            try
            {
                // The count is read through the DataSet and parsed from text, so "2" gives 2 and
                // the method returns true.
                _num = Convert.ToInt32(base.DataAccess.ExecuteDataset(_sql.ToString()).Tables[0].Rows[0]["Num"].ToString());
            }
            catch(Exception ex)
            {
                // A failed query is logged and treated as zero, so the method answers false rather
                // than throwing.
                _num = 0;
                ZENROVIA.CommClass.DalBase.Log.Error("执行语句：" + _sql.ToString() + "时，出错！\n出错原因为：" + ex.Message);
            }
            if (_num == 0)
                return false;
            else
                return true;
        }

       /// <summary>
       /// 插入专家对采购文件下载实体
       /// </summary>
        /// <param name="model">插入数据的实体</param>
       /// <returns>成功返回true，失败返回false</returns>
       public bool InsertIntoRatingPurFile(T_3_RatingPurFile model)
        {
            StringBuilder _sql = new StringBuilder();
            _sql.Append("Insert into T_3_RatingPurFile ");
            _sql.Append("(UUID,Proj_Id,PackGroup_Id,Expert_Id,FilePath,FileName,DownLoadDate) values ");
            // DownLoadDate also goes through EscapeSql, so it is written as its ToString text.
            _sql.AppendFormat("('{0}','{1}','{2}','{3}','{4}','{5}','{6}')",EscapeSql(model.UUID),EscapeSql(model.Proj_Id),EscapeSql(model.PackGroup_Id),EscapeSql(model.Expert_Id),EscapeSql(model.FilePath),EscapeSql(model.FileName),EscapeSql(model.DownLoadDate));
            // There is no try/catch here, so database errors reach the caller unlogged; true means
            // a row was inserted.
            return DataAccess.ExecuteNonQuery(_sql.ToString())>0;
        }

       /// <summary>
       /// 方法，通过项目Id，标段，expert_id查询此专家是否之前下载过
       /// </summary>
       /// <param name="_proj_id"> 项目Id </param>
       /// <param name="_packgroup_id"> 标段Id </param>
       /// <param name="_expert_id"> 专家Id </param>
       /// <returns></returns>
       public DataSet DownLoadBefore(string _proj_id, string _packgroup_id, string _expert_id)
        {
            StringBuilder _sql = new StringBuilder();
            _sql.Append(" select * from T_3_RatingPurFile ");
            // Returns every download record for that project, package group and expert; an empty
            // first table means no earlier download is stored.
            _sql.AppendFormat(" where Proj_Id = '{0}' and PackGroup_Id = '{1}' and Expert_Id = '{2}'", 
                EscapeSql(_proj_id), EscapeSql(_packgroup_id), EscapeSql(_expert_id));
            return DataAccess.ExecuteDataset(_sql.ToString());
        }

       /// <summary>
       /// 转义SQL字符串中的单引号
       /// </summary>
       private static string EscapeSql(object value)
       {
           // Doubles single quotes, so a'b becomes a''b; null stays null and is written as an
           // empty string inside the quotes.
           return value == null ? null : value.ToString().Replace("'", "''");
       }
    }
}
