/*
 * Reads and updates supplier sign-in records. The GetSupplySign overloads that take package
 * groups, and GetSupplySign_One, load rows from DAL_T_4_Supply_Sign and fill EncryptState from
 * EncryptStateInt, then copy the table into a new DataSet with Merge. GetData and GetData_T
 * reshape multi-table DAL results into one row or a dictionary. UpdateT3_Supply is also called by
 * BLL_T_4_BidTender_Sign.Update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.DAL;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    public class BLL_T_4_Supply_Sign
    {
        /// <summary>
        /// 得到报价人
        /// </summary>
        /// <param name="ProjectID">项目ID</param>
        /// <returns></returns>
        public DataSet GetSupplySign(string ProjectID)
        {
            DataSet ds = null;
            try
            {
                // This overload uses DAL_T_3_Supply_Sign and returns its result without the
                // EncryptState relabeling.
                ds = new DAL.DAL_T_3_Supply_Sign().GetProgromTable(ProjectID);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        public DataSet GetSupplySign(string ProjectID, string packgroupID)
        {
            // The fresh DataSet is returned empty when the DAL yields null or no rows, so callers
            // get a DataSet with no tables rather than null.
            DataSet ds = new DataSet();
            try
            {

                DataSet NewDs = new DAL_T_4_Supply_Sign().GetALlSuppliesByPackageGroup(ProjectID, packgroupID);
                if (NewDs != null)
                {
                    if (NewDs.Tables[0] != null)
                    {
                        if (NewDs.Tables[0].Rows.Count > 0)
                        {
                            DataTable _temp = NewDs.Tables[0];

                            foreach (DataRow dr in _temp.Rows)
                            {
                                // BeginEdit and EndEdit bracket the change to each row. The DAL
                                // table has to contain both EncryptStateInt and EncryptState.
                                dr.BeginEdit();
                                // For example, "0" and "1" map to "待解密" and "2" maps to "已解密". A
                                // DBNull value converts to an empty string and also takes the
                                // "已解密" branch.
                                if (dr["EncryptStateInt"].ToString() == "0" || dr["EncryptStateInt"].ToString() == "1")
                                {
                                    dr["EncryptState"] = "待解密";
                                }
                                else
                                {
                                    dr["EncryptState"] = "已解密";
                                }
                                dr.EndEdit();
                            }
                            // The relabeled table is copied into the DataSet the caller receives.
                            ds.Merge(_temp);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }
        public DataSet GetSupplySign(string ProjectID, List<string> packgroupIdList)
        {
            DataSet ds = new DataSet();
            try
            {

                // The list overload is identical except that it loads suppliers for several
                // package groups in one DAL call.
                DataSet NewDs = new DAL_T_4_Supply_Sign().GetALlSuppliesByPackageGroup(ProjectID, packgroupIdList);
                if (NewDs != null)
                {
                    if (NewDs.Tables[0] != null)
                    {
                        if (NewDs.Tables[0].Rows.Count > 0)
                        {
                            DataTable _temp = NewDs.Tables[0];

                            foreach (DataRow dr in _temp.Rows)
                            {
                                dr.BeginEdit();
                                if (dr["EncryptStateInt"].ToString() == "0" || dr["EncryptStateInt"].ToString() == "1")
                                {
                                    dr["EncryptState"] = "待解密";
                                }
                                else
                                {
                                    dr["EncryptState"] = "已解密";
                                }
                                dr.EndEdit();
                            }
                            ds.Merge(_temp);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        public DataSet GetSupplySign_One(string ProjectID, string packgroupID)
        {
            DataSet ds = new DataSet();
            try
            {

                // Uses GetPackageGroup instead of GetALlSuppliesByPackageGroup and applies the
                // same relabeling.
                DataSet NewDs = new DAL_T_4_Supply_Sign().GetPackageGroup(ProjectID, packgroupID);
                if (NewDs != null)
                {
                    if (NewDs.Tables[0] != null)
                    {
                        if (NewDs.Tables[0].Rows.Count > 0)
                        {
                            DataTable _temp = NewDs.Tables[0];

                            foreach (DataRow dr in _temp.Rows)
                            {
                                dr.BeginEdit();
                                if (dr["EncryptStateInt"].ToString() == "0" || dr["EncryptStateInt"].ToString() == "1")
                                {
                                    dr["EncryptState"] = "待解密";
                                }
                                else
                                {
                                    dr["EncryptState"] = "已解密";
                                }
                                dr.EndEdit();
                            }
                            ds.Merge(_temp);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        public bool UpdateT3_Supply(string projId, string packgroupId, string supplyId, DateTime time, string txtRemark)
        {
            // Returns the DAL's success flag for updating the sign-in time and remark.
            return new ZENROVIA.DAL.DAL_T_4_Supply_Sign().UpdateT3_Supply(projId, packgroupId, supplyId, time, txtRemark);
        }

        public bool InsertSupplySign(T_4_Supply_Sign model, List<string> _list)
        {
            // The extra list is passed to the DAL with the model; its use is decided there.
            return new ZENROVIA.DAL.DAL_T_4_Supply_Sign().InsertSupplySign(model, _list);
        }

        public DataSet GetBigGreenData()
        {
            return new ZENROVIA.DAL.DAL_T_4_Supply_Sign().GetBigGreenData();
        }

        public DataTable GetData(string _xyghProjID, string _dsProjID)
        {
            // Expects at least six tables in fixed order, each with a row 0. Table 0 gives
            // xyghEncryNm, 1 gives dsEncryNm, 2 gives xyghSignNm, 3 gives dsSignNm, 4 gives
            // xyghTenderNm and 5 gives dsTenderNm.
            DataSet _result = new DAL_T_4_Supply_Sign().GetData(_xyghProjID, _dsProjID);
            DataTable _info = new DataTable();
             _info.Columns.Add("xyghTenderNm");
             _info.Columns.Add("dsTenderNm");
             _info.Columns.Add("xyghSignNm");
             _info.Columns.Add("dsSignNm");
             _info.Columns.Add("xyghEncryNm");
             _info.Columns.Add("dsEncryNm");
         
             DataRow _temp = _info.NewRow();
            // When the result is null or has no tables, the returned table has its six columns but
            // no row.
            if (_result != null && _result.Tables.Count > 0)
            {
                _temp["xyghEncryNm"] = _result.Tables[0].Rows[0]["xyghEncryNm"];
                _temp["dsEncryNm"] = _result.Tables[1].Rows[0]["dsEncryNm"];
                _temp["xyghSignNm"] = _result.Tables[2].Rows[0]["xyghSignNm"];
                _temp["dsSignNm"] = _result.Tables[3].Rows[0]["dsSignNm"];
                _temp["xyghTenderNm"] = _result.Tables[4].Rows[0]["xyghTenderNm"];
                _temp["dsTenderNm"] = _result.Tables[5].Rows[0]["dsTenderNm"];
                _info.Rows.Add(_temp);
            }
            return _info;
        }

        public Dictionary<string, string> GetData_T(string _xyghProjID, string _dsProjID)
        {
            // Flattens every row of every table into one dictionary. For example, PackNo "3",
            // PackGroup_Nm "A" and num 5 give the entry "3" => "A,5".
            DataSet _result = new DAL_T_4_Supply_Sign().GetData_T(_xyghProjID, _dsProjID);
            Dictionary<string, string> userMesDic = new Dictionary<string, string>();
            if (_result != null && _result.Tables.Count > 0)
            {
                for (int i = 0; i < _result.Tables.Count; i++)
                {
                    for (int j = 0; j < _result.Tables[i].Rows.Count; j++)
                    { 
                        // Dictionary.Add throws ArgumentException if the same PackNo appears
                        // twice, in the same table or in different ones.
                        userMesDic.Add(_result.Tables[i].Rows[j]["PackNo"].ToString(),_result.Tables[i].Rows[j]["PackGroup_Nm"].ToString()+","+_result.Tables[i].Rows[j]["num"].ToString());
                    }
                }
            }
            return userMesDic;
        }


        public DataSet GetNotSignSup()
        {
            // Returns the DAL's not-signed supplier data unchanged.
            return new ZENROVIA.DAL.DAL_T_4_Supply_Sign().GetNotSignSup();
        }
    }
}
