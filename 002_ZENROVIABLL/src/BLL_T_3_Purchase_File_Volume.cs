/*
 * Business wrapper for purchase-file volumes, reached through the static instance. Most methods
 * forward to the DAL singleton, while UpdateT_3_Purchase_File_Volume renames an existing volume of
 * the project's purchase file.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_Purchase_File_Volume
    {
        /// <summary>
        /// Shared instance for callers; the class holds no state, so separate instances behave the
        /// same.
        /// </summary>
        public static BLL_T_3_Purchase_File_Volume instance = new BLL_T_3_Purchase_File_Volume();

        public void InsertT_3_Purchase_File_Volume(ZENROVIA.Model.T_3_Purchase_File_Volume model)
        {
            ZENROVIA.DAL.DAL_T_3_Purchase_File_Volume.instance.InsertT_3_Purchase_File_Volume(model);
        }

        public string GetFile_Volume(string projId, string PackGroup_Id)
        {
            return ZENROVIA.DAL.DAL_T_3_Purchase_File_Volume.instance.GetFile_Volume(projId, PackGroup_Id);
        }

        public bool CheckData(ZENROVIA.Model.T_3_Purchase_File_Volume model)
        {
            return ZENROVIA.DAL.DAL_T_3_Purchase_File_Volume.instance.CheckData(model);
        }

        public void UpdateT_3_Purchase_File_Volume(ZENROVIA.Model.T_3_Purchase_File_Volume model)
        {
            BLL_T_3_Purchase_File_Info bll_purFile = new BLL_T_3_Purchase_File_Info();
            string strPurFile_Id = bll_purFile.GetPurchaseFile_IdByProjID(model.Proj_Id);
            IList<ZENROVIA.Model.T_3_Purchase_File_Volume> modelList = ZENROVIA.DAL.DAL_T_3_Purchase_File_Volume.instance.GetListByProjID(model.Proj_Id, strPurFile_Id);
            foreach (ZENROVIA.Model.T_3_Purchase_File_Volume item in modelList)
            {
                // Picks the first listed volume whose name is contained in the new name, using an
                // ordinal, case-sensitive match. For example, with stored "Vol1" and new
                // "Vol1-Tech", "Vol1" is renamed to "Vol1-Tech" and only that row is written. If
                // nothing matches, nothing is written.
                if (model.Vol_Name.Contains(item.Vol_Name))
                {
                    item.Vol_Name = model.Vol_Name;
                    ZENROVIA.DAL.DAL_T_3_Purchase_File_Volume.instance.UpdateT_3_Purchase_File_Volume(item);
                    break;
                }
            }
        }

        public IList<ZENROVIA.Model.T_3_Purchase_File_Volume> GetListByProjID(string proj_ID, string purchaseFile_Id)
        {
            return ZENROVIA.DAL.DAL_T_3_Purchase_File_Volume.instance.GetListByProjID(proj_ID, purchaseFile_Id);
        }
    }
}
