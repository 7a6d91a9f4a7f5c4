/*
 * Business layer for online bidding that sits over one DAL_Online object created in the
 * constructor. Most methods pass their arguments straight to the DAL method of the same name and
 * return its result unchanged. A few reshape the rows before returning them. GetProList adds a
 * purchase-kind name column and swaps numeric project states for display text. The three-argument
 * GetBidOpenData turns encrypt-state codes into text, GetDiscountInfo adds a price-range column,
 * and GetProByID maps rows to T_4_Proj_Info through the private GetModelList overload and keeps
 * the first one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;
using ZENROVIA.DAL.Online_DAL;
using ZENROVIA.Model.ModelOnline;
using ZENROVIA.Model.New_Model;

namespace ZENROVIA.BLL.Online_BLL
{
    /// <summary>
    /// Each instance holds its own DAL_Online. Except GetProList, which builds a fresh one, every
    /// method reaches the database through that field, so one instance can serve many calls in any
    /// order.
    /// </summary>
    public class BLL_Online
    {
        /// <summary>
        /// Starts as null and is assigned in the constructor, so methods that use it can be called
        /// as soon as construction ends.
        /// </summary>
        private DAL_Online dal_online = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLL_Online()
        {
            // The field initializer has already run at this point, so the DAL object is always
            // created here and the field is never null afterwards.
            if (dal_online == null)
            {
                dal_online = new DAL_Online();
            }
        }

        /// <summary>
        /// Returns whatever string the DAL connection test produces; nothing is added or
        /// interpreted here.
        /// </summary>
        public string TestConn()
        {
            return dal_online.TestConn();
        }

        /// <summary>
        /// 获取项目信息（由于针对当前登录用户， 不用BasicSqlService2）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetProList(string strWhere)
        {
            // The catch only rethrows with a bare throw, so callers get the original exception and
            // stack trace from the DAL call, the lookup or the parse below.
            try
            {
                // Uses a new DAL_Online rather than the shared field, and passes the filter text
                // through unchanged.
                DataSet data = new DAL_Online().GetProList(strWhere);
                // A null DataSet, or one with no tables, is returned as is without the extra
                // column.
                if (data != null && data.Tables.Count > 0)
                {
                    DataTable dt = data.Tables[0];
                    // The column is added to the table the DAL returned; if the query already
                    // yields a column of this name, DataColumnCollection.Add throws
                    // DuplicateNameException.
                    dt.Columns.Add("Purchase_Kind_Name", typeof(string));
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr.BeginEdit();
                        // Each row's display name is looked up by its code string, so every
                        // Purchase_Kind_Code in the result must be known to
                        // CommonParas.PurchaseKind.
                        dr["Purchase_Kind_Name"] = CommonParas.PurchaseKind[dr["Purchase_Kind_Code"].ToString()];
                        // The state must parse as an integer; a DBNull cell becomes "" and
                        // int.Parse then throws FormatException. For example 32 becomes 已投标, 40
                        // becomes 待办, 16 becomes 待提交, and any other value, such as 8, becomes 在办.
                        // The numeric code is overwritten, so callers only see the text.
                        int projState = int.Parse(dr["Proj_State"].ToString());
                        if (projState == 32)
                            dr["Proj_State"] = "已投标";
                        else if (projState == 40)
                            dr["Proj_State"] = "待办";
                        else if (projState == 16)
                            dr["Proj_State"] = "待提交";
                        else
                            dr["Proj_State"] = "在办";
                        // Commits the two edits made to this row since BeginEdit.
                        dr.EndEdit();
                    }
                }
                // The same DataSet the DAL produced, now changed in place.
                return data;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 获取供应商签到信息
        /// </summary>
        /// <param name="_proj_id"></param>
        /// <param name="_supply_id"></param>
        /// <returns></returns>
        public DataSet GetSupplySignData(string _proj_id, string _supply_id)
        {
            return dal_online.GetSupplySignData(_proj_id, _supply_id);
        }

        /// <summary>
        /// 获取辅助规则
        /// </summary>
        /// <param name="_proj_id">项目标识</param>
        /// <returns>辅助规则附表</returns>
        public DataTable GetProjSet(string _proj_id)
        {
            // Indexes the first table directly, so the DAL must return a DataSet with at least one
            // table; a null result or one with no tables throws here.
            return dal_online.GetProjSet(_proj_id).Tables[0];
        }

        /// <summary>
        /// 是否已签到
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool IsSupplySign(T_4_Supply_Sign model)
        {
            return dal_online.IsSupplySign(model);
        }

        public T_4_BidTender_Sign GetModelByProjId(string proj_Id, string packgroupID, string supply_Id)
        {
            return dal_online.GetModelByProjId(proj_Id, packgroupID, supply_Id);
        }


        /// <summary>
        /// 获取供应商签到信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataSet GetSupplyInfo(T_4_Supply_Sign model)
        {
            return dal_online.GetSupplyInfo(model);
        }

        /// <summary>
        /// 签到时的联系人、联系电话
        /// </summary>
        public bool UpdateContact(string proj_Id, string supply_Id, string contact_Nm, string contact_Tel)
        {
            return dal_online.UpdateContact(proj_Id, supply_Id, contact_Nm, contact_Tel);
        }

        /// <summary>
        /// 确定签到
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertSupplySign(T_4_Supply_Sign model, List<string> _list)
        {
            // The list goes to the DAL unchanged together with the sign-in model; what its entries
            // mean is decided there.
            return dal_online.InsertSupplySign(model, _list);
        }



        #region C40_顺序解密

        /// <summary>
        /// 获取供应商开标一览
        /// </summary>
        /// <returns></returns>
        public DataSet GetBidOpenData(string _projId, string _supplyId, string _packID)
        {
            // A fresh DataSet, so the caller gets a non-null, empty result when the query finds no
            // rows.
            DataSet dsSource = new DataSet();
            try
            {
                DataSet ds = dal_online.GetBidOpenData(_projId, _supplyId, _packID);
                // The checks run left to right. A null DataSet stops here, but a DataSet with no
                // tables throws on Tables[0] rather than being skipped.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr.BeginEdit();
                        // Codes "0" and "1" both show 待解密. Every other value shows 供应商已解密, for
                        // example "2", or "" coming from DBNull.
                        if (dr["EncryptStateInt"].ToString() == "0" || dr["EncryptStateInt"].ToString() == "1")
                            dr["EncryptState"] = "待解密";
                        else
                            dr["EncryptState"] = "供应商已解密";
                        dr.EndEdit();
                    }
                    // Merge copies the table's schema and rows, including the rewritten
                    // EncryptState text, into the DataSet that is returned.
                    dsSource.Merge(dt);
                }
            }
            catch (Exception)
            {
                // Rethrows the DAL or row-edit exception unchanged; no partial result is returned.
                throw;
            }
            return dsSource;
        }


        #endregion

        #region C41_投标试算

        /// <summary>
        /// 获取包组ID
        /// </summary>
        /// <param name="_projId"></param>
        /// <returns></returns>
        public DataSet GetPackGroupInfoByID(string _projId, string _packgroupId)
        {
            return dal_online.GetPackGroupInfoByID(_projId, _packgroupId);
        }

        /// <summary>
        /// 获取折扣项
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetDisCountList(string strWhere)
        {
            return dal_online.GetDisCountList(strWhere);
        }
        /// <summary>
        /// 更新报价折扣
        /// </summary>
        /// <param name="proj_Id"></param>
        /// <param name="proj_Items_Id"></param>
        /// <param name="discount_Info_Id"></param>
        /// <param name="updateTime"></param>
        /// <param name="bidTender_Discount"></param>
        /// <returns></returns>
        public bool UpdateBidTenderDiscount(string proj_Id, string proj_Items_Id, string discount_Info_Id, DateTime updateTime, string bidTender_Discount)
        {
            // All five values go to the DAL as given; updateTime is not checked or changed here.
            return dal_online.UpdateBidTenderDiscount(proj_Id, proj_Items_Id, discount_Info_Id, updateTime, bidTender_Discount);
        }
        #endregion

        #region C42_投标延时

        /// <summary>
        /// Returns the first mapped project for the id, or null when no row is found; Tables[0] is
        /// read without checking the table count.
        /// </summary>
        public T_4_Proj_Info GetProByID(string _proj_id)
        {
            DataSet ds = dal_online.GetProByID(_proj_id);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // The DataTable argument selects the private overload, which maps every row, so
                // list[0] is the first row of the query.
                List<T_4_Proj_Info> list = this.GetModelList(ds.Tables[0]);
                if (list != null && list.Count > 0)
                    return list[0];
            }
            return null;
        }
        /// <summary>
        /// Same name as the private mapper but unrelated: it runs GetPackList with the filter and
        /// returns its first table raw, with no model mapping.
        /// </summary>
        public DataTable GetModelList(string strWhere)
        {
            DataSet ds = dal_online.GetPackList(strWhere);
            return ds.Tables[0];
        }

        #endregion
        #region C44_报价明细
        /// <summary>
        /// 获取包列表
        /// </summary>
        /// <param name="_projId"></param>
        /// <param name="_packGroupId"></param>
        /// <returns></returns>
        public DataSet GetPackByCondition(string _projId, string _packGroupId)
        {
            // Returns the DAL's DataSet of packs for the project and pack group as is.
            return dal_online.GetPackByCondition(_projId, _packGroupId);
        }

        /// <summary>
        /// 获取折扣信息 需增加字段PriceRange
        /// </summary>
        /// <param name="ProjectID">项目ID</param>
        /// <param name="ProItemsId">项目包ID</param>
        /// <param name="DiscountInfoId">折扣信息Id</param>
        /// <param name="_sche_id">日程ID</param>
        /// <returns></returns>
        public DataSet GetDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id)
        {
            DataSet ds = dal_online.GetDiscountInfo(ProjectID, ProItemsId, DiscountInfoId, _sche_id);
            // The PriceRange column is added only when the first table has rows, so callers must
            // not expect it on an empty result.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                //增加价格区间
                ds.Tables[0].Columns.Add("PriceRange", typeof(string));
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Joins the bounds with a hyphen; 100 and 500 give "100-500". A DBNull bound
                    // turns into "", so a missing lower bound gives "-500".
                    dr["PriceRange"] = dr["Price_Lower"].ToString() + "-" + dr["Price_Upper"].ToString();
                }
            }
            return ds;
        }
        #endregion
        #region 开标辅助规则
        /// <summary>
        /// 插入开标辅助规则
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertProSet(ProSetModel model)
        {
            // Returns the DAL's success flag for the insert; the model is not checked here.
            return dal_online.InsertProSet(model);
        }

        /// <summary>
        /// 查询辅助规则
        /// </summary>
        /// <param name="_projID"></param>
        /// <returns></returns>
        public DataSet SelectProSet(string _projID)
        {
            return dal_online.SelectProSet(_projID);
        }

        /// <summary>
        /// 修改辅助规则
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateProSet(ProSetModel model)
        {
            // Same pass-through as InsertProSet, but for an update of an existing rule.
            return dal_online.UpdateProSet(model);
        }
        #endregion
        #region 开标签到

        /// <summary>
        /// 开标签到
        /// </summary>
        /// <param name="_projID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet GetSignData(string _projID, int type)
        {
            // The integer type is passed through unchanged; this layer gives it no meaning.
            return dal_online.GetSignData(_projID, type);
        }
        #endregion
        #region 供应商发起澄清

        /// <summary>
        /// 供应商发起澄清
        /// </summary>
        /// <param name="_projID"></param>
        /// <param name="_packID"></param>
        /// <returns></returns>
        public DataSet GetBidOpenData(string _projID, string _packID)
        {
            // Unlike the three-argument overload, this one returns the DAL's DataSet without
            // translating encrypt states.
            return dal_online.GetBidOpenData(_projID, _packID);
        }

        /// <summary>
        /// ，发起澄清是否存在
        /// </summary>
        /// <param name="sq"></param>
        /// <returns></returns>
        public bool isExistQues(SupReQuestion sq)
        {
            // Returns the DAL's answer for whether this clarification request already exists.
            return dal_online.isExistQues(sq);
        }

        /// <summary>
        /// 更新澄清
        /// </summary>
        /// <param name="sq"></param>
        /// <returns></returns>
        public bool UpdateQues(SupReQuestion sq)
        {
            return dal_online.UpdateQues(sq);
        }

        /// <summary>
        /// 发起澄清
        /// </summary>
        /// <param name="sq"></param>
        /// <returns></returns>
        public bool InsertQues(SupReQuestion sq)
        {
            // Inserts through the DAL and returns its success flag; this layer does not check for
            // duplicates first.
            return dal_online.InsertQues(sq);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="_proj_id"></param>
        /// <param name="_packid"></param>
        /// <param name="_supid"></param>
        /// <returns></returns>
        public DataSet SelectQues(string _proj_id, string _packid, string _supid)
        {
            return dal_online.SelectQues(_proj_id, _packid, _supid);
        }
        #endregion
        #region 汇总定标/报价汇总/投标报价

        /// <summary>
        /// 汇总定标/报价汇总/投标报价
        /// </summary>
        /// <param name="_proj_id"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet GetTenderData(string _proj_id, string condition)
        {
            // The condition string goes to the DAL unchanged alongside the project id.
            return dal_online.GetTenderData(_proj_id, condition);
        }
        #endregion
        #region 投标曲线/开标记录
        /// <summary>
        /// 获取开标记录 投标曲线
        /// </summary>
        /// <param name="_projID"></param>
        /// <param name="_supID"></param>
        /// <returns></returns>
        public DataSet GetDetailData(string _projID, string _supID)
        {
            return dal_online.GetDetailData(_projID, _supID);
        }
        #endregion

        #region 在线评标/资格预审
        /// <summary>
        /// 资格预审请求
        /// </summary>
        /// <param name="_projID"></param>
        /// <returns></returns>
        public DataSet GetQuesData(string _projID)
        {
            return dal_online.GetQuesData(_projID);
        }

        /// <summary>
        /// 获取包
        /// </summary>
        /// <param name="_projID"></param>
        /// <returns></returns>
        public DataSet GetBidPackData(string _projID)
        {
            return dal_online.GetBidPackData(_projID);
        }
        #endregion

        #region 供应商开标记录

        /// <summary>
        /// 获取开标记录
        /// </summary>
        /// <param name="_projID"></param>
        /// <param name="_packid"></param>
        /// <returns></returns>
        public DataSet GetPackTenderDetailData(string _projID, string _packid)
        {
            return dal_online.GetPackTenderDetailData(_projID, _packid);
        }
        /// <summary>
        /// 所有的供应商是否都完全解密
        /// </summary>
        /// <param name="_projID"></param>
        /// <returns></returns>
        public bool isAllEncrypt(string _projID)
        {
            // Returns the DAL's boolean for the whole project; no per-supplier detail is exposed.
            return dal_online.isAllEncrypt(_projID);
        }


        #endregion
        #region 供应商报价明细
        /// <summary>
        /// 供应商报价明细
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="supId"></param>
        /// <param name="packId"></param>
        /// <param name="discountId"></param>
        /// <returns></returns>
        public DataSet GetOnlineItemsData(string projId, string supId, string packId,string discountId)
        {
            // The four identifiers go to the DAL in the same order they are received.
            return dal_online.GetOnlineItemsData(projId, supId, packId,discountId);
        }
        #endregion

        public bool UpdateProjState(IList<string> _projList, string _projState)
        {
            // The whole list of project ids and the one target state go to the DAL in a single
            // call; the result is its success flag.
            return dal_online.UpdateProjState(_projList, _projState);
        }

        /// <summary>
        /// 获取ModelList
        /// </summary>
        /// <param name="proj_Id"></param>
        /// <param name="packgroupID"></param>
        /// <returns></returns>
        public IList<T_4_BidTender_Discount> GetModel(string proj_Id, IList<string> packgroupID)
        {
            // Takes one project id and a list of pack group ids and returns the DAL's model list
            // as is.
            return dal_online.GetModel(proj_Id, packgroupID);
        }

        /// <summary>
        /// 开标记录供应商列表
        /// </summary>
        /// <param name="_proj_id"></param>
        /// <param name="_packid"></param>
        /// <param name="_is_bidOpen"></param>
        /// <returns></returns>
        public DataSet GetBidOpenSupData(string _proj_id, string _packid, bool _is_bidOpen)
        {
            // The flag selects between supplier sets inside the DAL; it is passed through without
            // change.
            return dal_online.GetBidOpenSupData(_proj_id, _packid, _is_bidOpen);
        }

        #region 私有方法

        /// <summary>
        /// Builds one T_4_Proj_Info for each row, reading every listed column by name. A column
        /// missing from the table makes the indexer throw ArgumentException, so the query must
        /// return all of them.
        /// </summary>
        private List<T_4_Proj_Info> GetModelList(DataTable dt)
        {
            List<T_4_Proj_Info> list = new List<T_4_Proj_Info>();
            for (int n = 0; n < dt.Rows.Count; n++)
            {
                T_4_Proj_Info model = new T_4_Proj_Info();
                // A DataRow cell holds DBNull rather than null when it is empty, and
                // DBNull.ToString() is "", so the empty-string test skips nulls. The model
                // property then keeps its default.
                if (dt.Rows[n]["UUID"] != null && dt.Rows[n]["UUID"].ToString() != "")
                {
                    model.UUID = dt.Rows[n]["UUID"].ToString();
                }
                if (dt.Rows[n]["Proj_Id"] != null && dt.Rows[n]["Proj_Id"].ToString() != "")
                {
                    model.Proj_Id = dt.Rows[n]["Proj_Id"].ToString();
                }
                if (dt.Rows[n]["Proj_State"] != null && dt.Rows[n]["Proj_State"].ToString() != "")
                {
                    model.Proj_State = dt.Rows[n]["Proj_State"].ToString();
                }
                if (dt.Rows[n]["Create_Org_Id"] != null && dt.Rows[n]["Create_Org_Id"].ToString() != "")
                {
                    model.Create_Org_Id = dt.Rows[n]["Create_Org_Id"].ToString();
                }
                if (dt.Rows[n]["Sche_Id"] != null && dt.Rows[n]["Sche_Id"].ToString() != "")
                {
                    model.Sche_Id = dt.Rows[n]["Sche_Id"].ToString();
                }
                if (dt.Rows[n]["Proj_Code"] != null && dt.Rows[n]["Proj_Code"].ToString() != "")
                {
                    model.Proj_Code = dt.Rows[n]["Proj_Code"].ToString();
                }
                if (dt.Rows[n]["Intra_Proj_Code"] != null && dt.Rows[n]["Intra_Proj_Code"].ToString() != "")
                {
                    model.Intra_Proj_Code = dt.Rows[n]["Intra_Proj_Code"].ToString();
                }
                if (dt.Rows[n]["BidCall_Org"] != null && dt.Rows[n]["BidCall_Org"].ToString() != "")
                {
                    model.BidCall_Org = dt.Rows[n]["BidCall_Org"].ToString();
                }
                if (dt.Rows[n]["Proj_Nm"] != null && dt.Rows[n]["Proj_Nm"].ToString() != "")
                {
                    model.Proj_Nm = dt.Rows[n]["Proj_Nm"].ToString();
                }
                if (dt.Rows[n]["Purchase_Kind_Code"] != null && dt.Rows[n]["Purchase_Kind_Code"].ToString() != "")
                {

                    // The code is replaced by its Chinese name in the same Purchase_Kind_Code
                    // property. Any code not listed, for example "cgfs009", falls back to 公开招标.
                    switch (dt.Rows[n]["Purchase_Kind_Code"].ToString())
                    {
                        case "cgfs001":
                            {
                                model.Purchase_Kind_Code = "公开招标"; break;
                            }
                        case "cgfs002":
                            {
                                model.Purchase_Kind_Code = "邀请招标"; break;
                            }
                        case "cgfs003":
                            {
                                model.Purchase_Kind_Code = "竞争性谈判"; break;
                            }
                        case "cgfs004":
                            {
                                model.Purchase_Kind_Code = "询价"; break;
                            }
                        case "cgfs005":
                            {
                                model.Purchase_Kind_Code = "单一来源"; break;
                            }
                        case "cgfs006":
                            {
                                model.Purchase_Kind_Code = "其他"; break;
                            }
                        default:
                            {
                                model.Purchase_Kind_Code = "公开招标"; break;
                            }

                    }

                }
                if (dt.Rows[n]["BidTender_Begin_Date"] != null && dt.Rows[n]["BidTender_Begin_Date"].ToString() != "")
                {
                    // If the cell already holds a DateTime, Convert on the object returns it
                    // directly. The other date fields go through ToString and are parsed back
                    // using the current culture.
                    model.BidTender_Begin_Date = Convert.ToDateTime(dt.Rows[n]["BidTender_Begin_Date"]);
                }
                if (dt.Rows[n]["BidTender_End_Date"] != null && dt.Rows[n]["BidTender_End_Date"].ToString() != "")
                {
                    model.BidTender_End_Date = Convert.ToDateTime(dt.Rows[n]["BidTender_End_Date"].ToString());
                }
                if (dt.Rows[n]["BidTender_Addr"] != null && dt.Rows[n]["BidTender_Addr"].ToString() != "")
                {
                    model.BidTender_Addr = dt.Rows[n]["BidTender_Addr"].ToString();
                }
                if (dt.Rows[n]["BidOpen_Begin_Date"] != null && dt.Rows[n]["BidOpen_Begin_Date"].ToString() != "")
                {
                    model.BidOpen_Begin_Date = Convert.ToDateTime(dt.Rows[n]["BidOpen_Begin_Date"].ToString());
                }
                if (dt.Rows[n]["BidEva_Date"] != null && dt.Rows[n]["BidEva_Date"].ToString() != "")
                {
                    model.BidEva_Date = Convert.ToDateTime(dt.Rows[n]["BidEva_Date"].ToString());
                }
                if (dt.Rows[n]["BidCall_Leader_Nm"] != null && dt.Rows[n]["BidCall_Leader_Nm"].ToString() != "")
                {
                    model.BidCall_Leader_Nm = dt.Rows[n]["BidCall_Leader_Nm"].ToString();
                }
                if (dt.Rows[n]["Proj_Leader_Nm"] != null && dt.Rows[n]["Proj_Leader_Nm"].ToString() != "")
                {
                    model.Proj_Leader_Nm = dt.Rows[n]["Proj_Leader_Nm"].ToString();
                }
                if (dt.Rows[n]["Proj_Leader_Tel"] != null && dt.Rows[n]["Proj_Leader_Tel"].ToString() != "")
                {
                    model.Proj_Leader_Tel = dt.Rows[n]["Proj_Leader_Tel"].ToString();
                }
                if (dt.Rows[n]["Get_Bid_Kind"] != null && dt.Rows[n]["Get_Bid_Kind"].ToString() != "")
                {
                    model.Get_Bid_Kind = dt.Rows[n]["Get_Bid_Kind"].ToString();
                }
                if (dt.Rows[n]["Attach_Id"] != null && dt.Rows[n]["Attach_Id"].ToString() != "")
                {
                    model.Attach_Id = dt.Rows[n]["Attach_Id"].ToString();
                }
                if (dt.Rows[n]["BidOpen_Addr"] != null && dt.Rows[n]["BidOpen_Addr"].ToString() != "")
                {
                    model.BidOpen_Addr = dt.Rows[n]["BidOpen_Addr"].ToString();
                }
                if (dt.Rows[n]["Sign_begin_date"] != null && dt.Rows[n]["Sign_begin_date"].ToString() != "")
                {
                    model.Sign_begin_date = Convert.ToDateTime(dt.Rows[n]["Sign_begin_date"].ToString());
                }
                if (dt.Rows[n]["Sign_end_date"] != null && dt.Rows[n]["Sign_end_date"].ToString() != "")
                {
                    model.Sign_end_date = Convert.ToDateTime(dt.Rows[n]["Sign_end_date"].ToString());
                }
                if (dt.Rows[n]["Est_Date"] != null && dt.Rows[n]["Est_Date"].ToString() != "")
                {
                    model.Est_Date = Convert.ToDateTime(dt.Rows[n]["Est_Date"].ToString());
                }
                // Models are added in row order, so the list matches the table's order.
                list.Add(model);
            }
            return list;
        }

        #endregion
    }
}
