/*
 * Runs the business rules behind the UID02806B screen for IVRDTLM detail rows, each keyed by
 * IV_DT. These rules check input, fill defaults, search, step through records, and add, update or
 * delete rows. Every public method takes and returns one UID02806BE object and reports problems by
 * adding LogisticException entries to its Exceptions list instead of throwing, so callers test
 * Exceptions.Count. Initialize hands the base class's Trans, ZZLiveBlock and ZZLOGON_ID to the
 * helper objects, which hold none of these values until it runs. AddNew and Update call Verify
 * first and stop on any exception; after a read or write, the entity is filled with names from the
 * IVRHDTM, BPNRTBM and PARTBLM tables. The fields objRetrieveEntity, objCondition and
 * objEntityContainer, and the TABLE_NAME of _DataPermission, are shared and overwritten by each
 * lookup, so every lookup sets them afresh in a fixed order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Diagnostics;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Summary description for UID02806B.
    /// </summary>
    public class UID02806BM : BLogic
    {
        /// <summary>
        /// Tag passed to every ZZTrace.Debug call in this class, so its trace lines can be told
        /// apart from those of other logic classes.
        /// </summary>
        private const string ZFILE_NAME   = "UID02806BM";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Scratch objects shared by the lookups in this class: each lookup replaces them before
        /// use, so their values never outlive one lookup, and two lookups must not interleave on
        /// one instance.
        /// </summary>
        CriteriaRetrieve     objRetrieveEntity;
        List<EntityObject>   objEntityContainer;
        Condition objCondition;
        ///============================================================
        /// Variable Declaration
        private ZZDefault           objDefault    = new ZZDefault();
        /// <summary>
        /// Data-permission helper shared by every query here. It keeps whatever TABLE_NAME was set
        /// last, which is why the code writes TABLE_NAME just before asking it for a condition or
        /// reloading rights.
        /// </summary>
        private ZZDataPermission    _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers the screen-level checks, ACCESS, ADDNEW, UPDATE and DELETE, made at the top of
        /// each public operation before any query runs.
        /// </summary>
        private ZZDocsPermission    _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Supplies the ZZOrderByAsc switch that Retrieves reads to choose the sort direction for
        /// navigation.
        /// </summary>
        private ZZSetting           _Setting        = new ZZSetting();
        /// <summary>
        /// Turns the stored audit DateTime values into the strings placed in UZADD_DATE and
        /// UZCHG_DATE.
        /// </summary>
        private XConvert            _Convert        = new XConvert();
        ///============================================================
        /// Constructor 
        public UID02806BM()
        {

            // Ties objDefault to the UID02806B code at construction, before Default ever calls
            // getDefault.
            objDefault.UID_CODE = "UID02806B";
        }
        /// <summary>
        /// Copies the base class's ZZLiveBlock, Trans and ZZLOGON_ID into the helper objects, which
        /// start out empty, and loads the data access right for IVRDTLM. It is meant to run once
        /// those base values are set and before any other method, since the helpers carry none of
        /// them until then.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock    = ZZLiveBlock;
            objDefault.Trans          = Trans;
            objDefault.ZZLOGON_ID     = ZZLOGON_ID;
            _Convert.ZZLiveBlock      = ZZLiveBlock;
            _Convert.Trans            = Trans;
            _DataPermission.ZZLiveBlock     = ZZLiveBlock;
            _DataPermission.Trans           = Trans;
            // IVRDTLM is the table this class reads and writes; the lookups in Verify and
            // elsewhere later overwrite TABLE_NAME with their own tables.
            _DataPermission.TABLE_NAME      = "IVRDTLM";
            _DataPermission.ZZLOGON_ID      = ZZLOGON_ID;
            // Loads the access rights for IVRDTLM here; AddNew reloads them the same way before
            // reading the security codes it stamps on a new row.
            _DataPermission.DataAccessRight();
            _DocsPermission.ZZLiveBlock     = ZZLiveBlock;
            _DocsPermission.Trans           = Trans;
            _Setting.ZZLOGON_ID             = ZZLOGON_ID;
            _Setting.Trans                  = Trans;
        }
        /// <summary>
        /// Checks one entity and normalises its keys in place, collecting every problem rather than
        /// stopping at the first, then returns the same object. A missing mandatory field gets
        /// DataMiss. Each non-empty foreign key is looked up with Top 1 under the data-permission
        /// condition for its table, and a miss or an unverified row gets DataNotFd. A hit copies
        /// the stored key back, so the caller ends up holding the value as stored.
        /// </summary>
        public UID02806BE Verify(UID02806BE _Entity)
        {
            ///============================================
            /// 1. TERMINATE BLANK
            _Entity.IV_DT       = _Entity.IV_DT.Trim();

            ///============================================
            /// 2. MANDATORY CHECK : It has to be not empty.
            if( Dot.StreamObject.Util.IsNullOrEmpty( _Entity.CUS_CODE ))
            {
                // The mandatory checks see the values as sent, before any lookup below can fill
                // SO_NO or ITEM_NO from an SORDTLM row, so a blank here is reported even when a
                // later lookup supplies that field.
                _Entity.Exceptions.Add(new LogisticException("CUS_CODE", "DataMiss", "") );
            }
            if( Dot.StreamObject.Util.IsNullOrEmpty( _Entity.SO_DT ))
            {
                _Entity.Exceptions.Add(new LogisticException("SO_DT", "DataMiss", "") );
            }
            if( Dot.StreamObject.Util.IsNullOrEmpty( _Entity.SO_NO ))
            {
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataMiss", "") );
            }
            if( Dot.StreamObject.Util.IsNullOrEmpty( _Entity.ITEM_NO ))
            {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", "") );
            }
            // Only emptiness is tested for the quantity; nothing in this method checks its range
            // or sign.
            if( Dot.StreamObject.Util.IsNullOrEmpty( _Entity.IV_REQ_QTY ))
            {
                _Entity.Exceptions.Add(new LogisticException("IV_REQ_QTY", "DataMiss", "") );
            }
            /////////////////////////////////////////////////////
            /// [Foreign Key] Duplication Check ; IV_NO ;
            /// 
            if( !Dot.StreamObject.Util.IsNullOrEmpty( _Entity.IV_NO ))
            {
                // IV_NO is not in the mandatory list, so it is checked only when given; the
                // IVRHDTM header row must then exist, be visible under the permission rule and be
                // Verified.
                objRetrieveEntity = new CriteriaRetrieve(typeof(IVRHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("IV_NO", _Entity.IV_NO);
                // TABLE_NAME is set before AccessCondition because the permission object keeps the
                // last table name; without this, the rule of the previous lookup's table would be
                // applied.
                _DataPermission.TABLE_NAME      = "IVRHDTM";
                _DataPermission.AccessCondition( objCondition );
                // Top was set to 1, so only index 0 of the returned list is read and any later
                // matching rows are not considered.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("IV_NO", "DataNotFd", _Entity.IV_NO) );
                }
                else
                {
                    IVRHDTMEntity objEntity = (IVRHDTMEntity) objEntityContainer[0];
                    // A row that comes back but is not Verified is treated exactly like a missing
                    // one and gets the same DataNotFd code.
                    if (objEntity.Verified)
                    {
                         _Entity.IV_NO = objEntity.IV_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("IV_NO", "DataNotFd", _Entity.IV_NO) );
                    }
                }
            }
            /////////////////////////////////////////////////////
            /// [Foreign Key] Duplication Check ; CUS_CODE ; Parent_ENTITY_NAME:BPNRTBM
            /// 
            if( !Dot.StreamObject.Util.IsNullOrEmpty( _Entity.CUS_CODE ))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                // The customer code is matched against BPN_CODE of BPNRTBM; on a Verified hit the
                // stored BPN_CODE replaces CUS_CODE.
                objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);
                _DataPermission.TABLE_NAME      = "BPNRTBM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CUS_CODE", "DataNotFd", _Entity.CUS_CODE) );
                }
                else
                {
                    BPNRTBMEntity objEntity = (BPNRTBMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.CUS_CODE = objEntity.BPN_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("CUS_CODE", "DataNotFd", _Entity.CUS_CODE) );
                    }
                }
            }
            /////////////////////////////////////////////////////
            /// [Foreign Key] Duplication Check ; SO_DT ;
            /// 
            if( !Dot.StreamObject.Util.IsNullOrEmpty( _Entity.SO_DT ))
            {
                // A SORDTLM hit overwrites SO_DT, ITEM_NO and SO_NO with the row's values, and the
                // SO_NO and ITEM_NO checks below then run on those replaced values, so this block
                // has to stay ahead of them.
                objRetrieveEntity = new CriteriaRetrieve(typeof(SORDTLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SO_DT", _Entity.SO_DT);
                _DataPermission.TABLE_NAME      = "SORDTLM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("SO_DT", "DataNotFd", _Entity.SO_DT) );
                }
                else
                {
                    // For example, if SO_DT matches a Verified row whose ITEM_NO is X, the ITEM_NO
                    // the caller sent is discarded and X is what the PARTBLM check further down
                    // tests.
                    SORDTLMEntity objEntity = (SORDTLMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.SO_DT = objEntity.SO_DT;
                         _Entity.ITEM_NO = objEntity.ITEM_NO;
                         _Entity.SO_NO = objEntity.SO_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("SO_DT", "DataNotFd", _Entity.SO_DT) );
                    }
                }
            }
            /////////////////////////////////////////////////////
            /// [Foreign Key] Duplication Check ; SO_NO ;
            /// 
            if( !Dot.StreamObject.Util.IsNullOrEmpty( _Entity.SO_NO ))
            {
                // SO_NO is checked against the SORHDTM table on its own, whether it came from the
                // caller or from the SORDTLM row above.
                objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SO_NO", _Entity.SO_NO);
                _DataPermission.TABLE_NAME      = "SORHDTM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataNotFd", _Entity.SO_NO) );
                }
                else
                {
                    SORHDTMEntity objEntity = (SORHDTMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.SO_NO = objEntity.SO_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataNotFd", _Entity.SO_NO) );
                    }
                }
            }
            /////////////////////////////////////////////////////
            /// [Foreign Key] Duplication Check ; DO_DT ;Parent_ENTITY_NAME:DORDTLM
            /// 
            if( !Dot.StreamObject.Util.IsNullOrEmpty( _Entity.DO_DT ))
            {
                // DO_DT and DO_NO are both optional; a DORDTLM hit fills DO_NO before the DO_NO
                // block runs, in the same way the SO_DT block feeds the SO_NO check.
                objRetrieveEntity = new CriteriaRetrieve(typeof(DORDTLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("DO_DT", _Entity.DO_DT);
                _DataPermission.TABLE_NAME      = "DORDTLM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataNotFd", _Entity.DO_DT) );
                }
                else
                {
                    DORDTLMEntity objEntity = (DORDTLMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.DO_DT = objEntity.DO_DT;
                         _Entity.DO_NO = objEntity.DO_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataNotFd", _Entity.DO_DT) );
                    }
                }
            }
            /////////////////////////////////////////////////////
            /// [Foreign Key] Duplication Check ; DO_NO ;
            /// 
            if( !Dot.StreamObject.Util.IsNullOrEmpty( _Entity.DO_NO ))
            {
                // The delivery number, whether sent or filled from the DORDTLM row, must exist as
                // a Verified DORHDTM row.
                objRetrieveEntity = new CriteriaRetrieve(typeof(DORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("DO_NO", _Entity.DO_NO);
                _DataPermission.TABLE_NAME      = "DORHDTM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataNotFd", _Entity.DO_NO) );
                }
                else
                {
                    DORHDTMEntity objEntity = (DORHDTMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.DO_NO = objEntity.DO_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataNotFd", _Entity.DO_NO) );
                    }
                }
            }
            /////////////////////////////////////////////////////
            /// [Foreign Key] Duplication Check ; ITEM_NO ; Parent_ENTITY_NAME:PARTBLM
            /// 
            if( !Dot.StreamObject.Util.IsNullOrEmpty( _Entity.ITEM_NO ))
            {
                // The item, whether sent or filled from the SORDTLM row, must exist as a Verified
                // PARTBLM row; a hit copies the stored ITEM_NO back.
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME      = "PARTBLM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO) );
                }
                else
                {
                    PARTBLMEntity objEntity = (PARTBLMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.ITEM_NO = objEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO) );
                    }
                }
            }
            /////////////////////////////////////////////////////
            /// [Foreign Key] Duplication Check ; ITEM_NO ;Parent_ENTITY_NAME:PARTBLM
            /// 
            if( !Dot.StreamObject.Util.IsNullOrEmpty( _Entity.ITEM_NO ))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME      = "PARTBLM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO) );
                }
                else
                {
                    PARTBLMEntity objEntity = (PARTBLMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.ITEM_NO = objEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO) );
                    }
                }
            }
            ///==============================================
            return _Entity;
        }

        /// <summary>
        /// Runs the single-entity Verify on each element in order and gathers the results into a
        /// new list. Because Verify returns the object it was given, the new list holds the same,
        /// now changed, objects; an empty input gives an empty list, and errors stay on each
        /// element's own Exceptions.
        /// </summary>
        public List<UID02806BE> Verify(List<UID02806BE> _Entitys) 
        {
            List<UID02806BE> _Entitys_ = new List<UID02806BE>();
            foreach (UID02806BE _Entity in _Entitys) 
            {
                _Entitys_.Add(Verify(_Entity));
            }
            return _Entitys_;
        }

        /// <summary>
        /// Passes each field and its current value through objDefault.getDefault and stores the
        /// result, then derives related fields from parent rows. IVRHDTM supplies CUS_CODE, SORDTLM
        /// supplies SO_DT, ITEM_NO and SO_NO, and DORDTLM supplies DO_DT and DO_NO. Unlike Verify,
        /// a missing or unverified parent row is passed over silently and no exception is added.
        /// </summary>
        public UID02806BE Default(UID02806BE _Entity)
        {
            ///============================================
            /// 4. DEFAULTS SETTING 
            _Entity.IV_DT    = objDefault.getDefault(  "IV_DT",    _Entity.IV_DT    );
            _Entity.SERIAL_NO    = objDefault.getDefault(  "SERIAL_NO",    _Entity.SERIAL_NO    );
            _Entity.CUS_CODE    = objDefault.getDefault(  "CUS_CODE",    _Entity.CUS_CODE    );
            _Entity.BPN_NAME01    = objDefault.getDefault(  "BPN_NAME01",    _Entity.BPN_NAME01    );
            _Entity.SO_DT    = objDefault.getDefault(  "SO_DT",    _Entity.SO_DT    );
            _Entity.SO_NO    = objDefault.getDefault(  "SO_NO",    _Entity.SO_NO    );
            _Entity.DO_DT    = objDefault.getDefault(  "DO_DT",    _Entity.DO_DT    );
            _Entity.DO_NO    = objDefault.getDefault(  "DO_NO",    _Entity.DO_NO    );
            _Entity.ITEM_NO    = objDefault.getDefault(  "ITEM_NO",    _Entity.ITEM_NO    );
            _Entity.ITEM_NAME01    = objDefault.getDefault(  "ITEM_NAME01",    _Entity.ITEM_NAME01    );
            _Entity.UOM_CODE    = objDefault.getDefault(  "UOM_CODE",    _Entity.UOM_CODE    );
            _Entity.ITEM_NAME02    = objDefault.getDefault(  "ITEM_NAME02",    _Entity.ITEM_NAME02    );
            _Entity.IV_REQ_QTY    = objDefault.getDefault(  "IV_REQ_QTY",    _Entity.IV_REQ_QTY    );
            _Entity.IV_UNIT_PRICE    = objDefault.getDefault(  "IV_UNIT_PRICE",    _Entity.IV_UNIT_PRICE    );
            _Entity.IV_DELY_DATE    = objDefault.getDefault(  "IV_DELY_DATE",    _Entity.IV_DELY_DATE    );
            _Entity.IV_DT_RMKS    = objDefault.getDefault(  "IV_DT_RMKS",    _Entity.IV_DT_RMKS    );
            /////////////////////////////////////////////////////
            ///[Foreign Key] Default Constraint; IV_NO ;Parent_ENTITY_NAME:IVRHDTM
            /// 
            ZZTrace.Debug(ZFILE_NAME, "_Entity.IV_NO=" + _Entity.IV_NO);
            // Runs after the getDefault calls so that a defaulted IV_NO is looked up too; a
            // Verified header row replaces CUS_CODE with its BPN_CODE, overriding the value set
            // from objDefault just above.
            if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.IV_NO ))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(IVRHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("IV_NO", _Entity.IV_NO);
                _DataPermission.TABLE_NAME      = "IVRHDTM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "IVRHDTM" + objEntityContainer.Count);
                // Only hits matter here: the empty else branches mean a miss or an unverified row
                // leaves the entity as it is.
                if (objEntityContainer.Count > 0)
                {
                    IVRHDTMEntity objEntity = (IVRHDTMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.IV_NO = objEntity.IV_NO;
                         _Entity.CUS_CODE = objEntity.BPN_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            /////////////////////////////////////////////////////
            ///[Foreign Key] Default Constraint; SO_DT ;Parent_ENTITY_NAME:SORDTLM
            /// 
            ZZTrace.Debug(ZFILE_NAME, "_Entity.SO_DT=" + _Entity.SO_DT);
            // Same rule as in Verify: the matched SORDTLM row dictates SO_NO and ITEM_NO as well
            // as SO_DT, replacing whatever getDefault produced for them.
            if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.SO_DT ))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(SORDTLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SO_DT", _Entity.SO_DT);
                _DataPermission.TABLE_NAME      = "SORDTLM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "SORDTLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    SORDTLMEntity objEntity = (SORDTLMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.SO_DT = objEntity.SO_DT;
                         _Entity.ITEM_NO = objEntity.ITEM_NO;
                         _Entity.SO_NO = objEntity.SO_NO;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            /////////////////////////////////////////////////////
            ///[Foreign Key] Default Constraint; DO_DT ;Parent_ENTITY_NAME:DORDTLM
            /// 
            ZZTrace.Debug(ZFILE_NAME, "_Entity.DO_DT=" + _Entity.DO_DT);
            // The DORDTLM row likewise supplies DO_NO for the given DO_DT, replacing the defaulted
            // DO_NO.
            if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.DO_DT ))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(DORDTLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("DO_DT", _Entity.DO_DT);
                _DataPermission.TABLE_NAME      = "DORDTLM";
                _DataPermission.AccessCondition( objCondition );
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "DORDTLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    DORDTLMEntity objEntity = (DORDTLMEntity) objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                         _Entity.DO_DT = objEntity.DO_DT;
                         _Entity.DO_NO = objEntity.DO_NO;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            ///============================================
            return _Entity;
        }

        /// <summary>
        /// List form of Default: each element goes through the single-entity version in order and
        /// is collected into a new list that holds the same objects.
        /// </summary>
        public List<UID02806BE> Default(List<UID02806BE> _Entitys) 
        {
            List<UID02806BE> _Entitys_ = new List<UID02806BE>();
            foreach (UID02806BE _Entity in _Entitys) 
            {
                _Entitys_.Add(Default( _Entity ));
            }
            return _Entitys_;
        }


        /// <summary>
        /// Builds grid data for a search. After the ACCESS check, it lets ZZSQLStatement produce
        /// the QID02806B query and narrows it with up to three column/value pairs from the event
        /// data. It then reads the rows into a Wxf object attached to the entity, and each grid row
        /// also gets a PK_DATA string built from its key columns.
        /// </summary>
        public UID02806BE Search(XEventArgs objEventArgs, UID02806BE _Entity)
        {
            /// Access Right Check .
            if (!_DocsPermission.AccessRight("UID02806B",ZZLOGON_ID, "ACCESS"))
            {
                // On refusal the entity goes back without Wxf being set, so callers need to test
                // Exceptions before reading it.
                _Entity.Exceptions.Add(new LogisticException("UID02806B", "NotAccessRight", ""));
                return _Entity;
            }
            ZZSQLStatement objSQLStatement = new ZZSQLStatement();
            objSQLStatement.Trans      = Trans;
            objSQLStatement.UID_CODE   = "UID02806B";
            objSQLStatement.ZZLiveBlock   = ZZLiveBlock;
            // The statement is limited to one row more than the caller's Top, while the reader
            // below is given Top itself; with Top 20 these are 21 and 20.
            objSQLStatement.Restrict = objEventArgs.Top + 1;
            objSQLStatement.Process("QID02806B");
            ZZQLite oZZQLite = objSQLStatement.oZZQLite;
            // Each Tn/Vn pair from the event data is handed to AddXWhereClause as one extra
            // clause; all three pairs are passed the same way, and how an empty pair is handled is
            // decided inside AddXWhereClause.
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            // Make produces the text read from SQLStatement just below, so it has to come after
            // every AddXWhereClause call.
            oZZQLite.Make();
            QueryRows objQueryRows       = new QueryRows(Trans);
            objQueryRows.CommandText     = oZZQLite.SQLStatement;
            objQueryRows.Top             = objEventArgs.Top;
            objQueryRows.Open();
            // Columns are declared on the Wxf in AttributeMappings order between XDeclareStart and
            // XDeclareFinal, before any row is added to it.
            Wxf WXF = new Wxf();
            WXF.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in oZZQLite.AttributeMappings)
            {
                WXF.XDeclare(objAttributeMapping);
            }
            WXF.XDeclareFinal();
            // Column metadata is loaded per column and per row, only to learn through
            // PK_COLUMN_BIT whether the column is part of the primary key.
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;
            String strPK_DATA;
            Object objValue;
            int I;
            // Reads until EOF; each pass opens a new Wxf row with AddNew, fills it, commits it
            // with Update, and then advances the reader.
            while (!objQueryRows.EOF)
            {
                strPK_DATA = "";
                WXF.AddNew();
                I = 0;
                foreach (AttributeMapping objAttributeMapping in oZZQLite.AttributeMappings)
                {
                    objValue = objQueryRows[I];
                    WXF[objAttributeMapping.Name] = objValue;
                    objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        // Key columns are joined into PK_DATA as Base64Encoder("column=value")
                        // parts separated by '|'. With key columns A = 1 and B = 2, the result is
                        // the encoding of "A=1", then '|', then the encoding of "B=2"; the
                        // separator is added only once a part exists, so there is no leading '|'.
                        if (strPK_DATA != "")
                        {
                            strPK_DATA += "|";
                        }
                        strPK_DATA += ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objValue);
                    }
                    I += 1;
                }
                WXF.PK_DATA = strPK_DATA;
                WXF.Update();
                objQueryRows.MoveNext();
            }
            // Closes the reader after the last row, before the filled Wxf is attached to the
            // entity and returned.
            objQueryRows.Close();
            _Entity.Wxf = WXF;
            return _Entity;
        }

        /// <summary>
        /// Fetches one IVRDTLM row for screen navigation and copies it into the entity. UDEF_CODE
        /// picks the step: FIRST and LAST sort by IV_DT one way or the other, NEXT and PREV compare
        /// against the current key, LOOKUP matches given columns, CANCEL only sorts, and ACTIVETAB
        /// or any other code filters on IV_DT when it is set. Only the first row returned is used,
        /// and running out of rows is reported as DataEOF, DataBOF or DataBlank depending on the
        /// step.
        /// </summary>
        public UID02806BE Retrieves(XEventArgs objEventArgs, UID02806BE _Entity)
        {
            /// Access Right Check .
            if (!_DocsPermission.AccessRight("UID02806B",ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02806B", "NotAccessRight", ""));
                return _Entity;
            }
            ///====================================================================
            CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(IVRDTLMEntity));
            /// 
            objRetrieveEntity.Top = objEventArgs.Top;
            // objRetrieveEntity is declared locally just above, so this method, including its
            // header lookups further down, works on that local, while objCondition is still the
            // shared field.
            objCondition = objRetrieveEntity.NewCondition();
            /// Get a setting for orderBy option.
            bool ZZOrderByAsc = _Setting.getBoolean("ZZOrderByAsc","YES");
            /// ========================================================================
            switch (objEventArgs.UDEF_CODE)   
            {
                // FIRST sorts in the configured direction and LAST in the opposite one; both take
                // the first row, so with ascending order FIRST yields the smallest IV_DT and LAST
                // the largest.
                case "FIRST":
                   objRetrieveEntity.OrderBy("IV_DT",ZZOrderByAsc);
                break;
                case "LAST":
                   objRetrieveEntity.OrderBy("IV_DT",!ZZOrderByAsc);
                break;
                // NEXT asks for keys beyond the current one in the configured direction, using
                // P_DATA as the starting point when it is not empty and IV_DT otherwise. With
                // ascending order and IV_DT "B", the condition is IV_DT > "B" sorted ascending, so
                // "C" comes back before "D".
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (ZZOrderByAsc)
                        {
                            objCondition.GreaterThan("IV_DT",_Entity.IV_DT);
                        }
                        else
                        {
                            objCondition.LessThan("IV_DT",_Entity.IV_DT);
                        }
                    }
                    else
                    {
                        if (ZZOrderByAsc)
                        {
                            objCondition.GreaterThan("IV_DT",_Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("IV_DT",_Entity.P_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("IV_DT",ZZOrderByAsc);
                break;
                // PREV compares the other way and reverses the sort so the nearest earlier key
                // comes first: ascending with IV_DT "B" gives IV_DT < "B" sorted descending,
                // returning the key just before "B" rather than the very first record. Unlike
                // NEXT, it never looks at P_DATA.
                case "PREV":
                    if (ZZOrderByAsc)
                    {
                        objCondition.LessThan("IV_DT",_Entity.IV_DT);
                        objRetrieveEntity.OrderBy("IV_DT",!ZZOrderByAsc);
                    }
                    else
                    {
                        objCondition.GreaterThan("IV_DT",_Entity.IV_DT);
                        objRetrieveEntity.OrderBy("IV_DT",!ZZOrderByAsc);
                    }
                break;
                // CANCEL adds no condition of its own, so apart from the permission and IV_NO
                // filters below, it returns the first row in the configured order.
                case "CANCEL":
                   objRetrieveEntity.OrderBy("IV_DT",ZZOrderByAsc);
                    
                break;
                // LOOKUP reads a ';'-separated column list and applies LOOKUP_DATA to each listed
                // column through Expression.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    String LOOKUP_COLUMN_NAME    = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    String LOOKUP_DATA           = objEventArgs.Data["LOOKUP_DATA"];
                    // A ';' is appended before splitting, so "A;B" becomes "A;B;" and splits into
                    // three elements, "A", "B" and an empty one, and the loop visits all three.
                    LOOKUP_COLUMN_NAME     += ";";
                    String[] LOOKUP_COLUMN_NAME_ = LOOKUP_COLUMN_NAME.Split(';');
                    for (int I = 0; I < LOOKUP_COLUMN_NAME_.Length; I++)
                    {
                        String ZCOLUMN_NAME = LOOKUP_COLUMN_NAME_[I];
                        // When the event data holds more than one entry, each column's expression
                        // goes into its own sub-condition from NewCondition; otherwise it is added
                        // straight to the main condition.
                        if (objEventArgs.Data.Count > 1) 
                        {
                            Condition objOtherCondition = objCondition.NewCondition();
                            objOtherCondition.Expression(ZCOLUMN_NAME, LOOKUP_DATA);
                        }
                        else
                        {
                            objCondition.Expression(ZCOLUMN_NAME, LOOKUP_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("IV_DT",ZZOrderByAsc);
                break;
                case "ACTIVETAB":
                   // ACTIVETAB reloads the current record: a non-empty IV_DT is matched exactly,
                   // and an empty one leaves only the sort.
                   if (_Entity.IV_DT != "") {
                       objCondition.Equals("IV_DT", _Entity.IV_DT);
                   }
                   objRetrieveEntity.OrderBy("IV_DT",ZZOrderByAsc);
                break;
                default :
                   // Any code not listed above is handled like ACTIVETAB: an exact IV_DT match
                   // when set, otherwise just the configured order.
                   if (_Entity.IV_DT != "") {
                       objCondition.Equals("IV_DT", _Entity.IV_DT);
                   }
                   objRetrieveEntity.OrderBy("IV_DT",ZZOrderByAsc);
                break;
            }
           // Adds the data-permission rule to whatever condition the chosen step built, so every
           // navigation step is limited by the same rule.
           _DataPermission.AccessCondition( objCondition );
           /// ========================================================================
            /// Default Condition.
            /// 
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.IV_NO))
            {
                // A set IV_NO keeps navigation within that IV_NO: FIRST, NEXT and the other steps
                // only move among detail rows carrying it.
                objCondition.Equals("IV_NO", _Entity.IV_NO);
            }
            /// 
            List<IVRDTLMEntity> objEntitys = Trans.RetrieveEntitys<IVRDTLMEntity>(objRetrieveEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456..." + "[" + objEntitys.Count);
            // The empty-result branches are tested in order. With no rows, NEXT reports DataEOF,
            // PREV DataBOF, FIRST or LAST DataBlank, LOOKUP and ACTIVETAB return silently, and any
            // other code falls through with the entity unchanged, except CANCEL.
            if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 &&  (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 &&  objEventArgs.UDEF_CODE == "LOOKUP")
            {
                return _Entity;
            }
            else if (objEntitys.Count == 0 &&  objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
                return _Entity;
            }
            else if (objEntitys.Count == 0)
            {
                // With no rows, CANCEL still marks the entity Verified, and the fields already on
                // it stay as they were.
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            else
            {
                // Only the first row counts, which is why the sort chosen above decides which
                // record each step lands on.
                IVRDTLMEntity objEntity = objEntitys[0];
                // Sets a static trace flag on ZZTrace; it stays set for later calls until
                // something else clears it.
                Dot.StreamObject.ZZTrace.IXLELIN_DEBUG_LOG = true;
                _Entity.IV_NO    = objEntity.IV_NO;
                _Entity.IV_DT    = objEntity.IV_DT;
                _Entity.SERIAL_NO    = objEntity.SERIAL_NO;
                _Entity.CUS_CODE    = objEntity.CUS_CODE;
                _Entity.SO_DT    = objEntity.SO_DT;
                _Entity.SO_NO    = objEntity.SO_NO;
                _Entity.DO_DT    = objEntity.DO_DT;
                _Entity.DO_NO    = objEntity.DO_NO;
                _Entity.ITEM_NO    = objEntity.ITEM_NO;
                _Entity.IV_REQ_QTY    = objEntity.IV_REQ_QTY;
                _Entity.IV_UNIT_PRICE    = objEntity.IV_UNIT_PRICE;
                _Entity.IV_DELY_DATE    = objEntity.IV_DELY_DATE;
                _Entity.IV_DT_RMKS    = objEntity.IV_DT_RMKS;
                // The stored audit and security columns are copied into the U-prefixed display
                // fields, with dates turned into strings by _Convert.
                _Entity.UZADD_DATE    = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER    = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE    = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER    = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1    = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2    = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3    = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4    = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5    = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6    = objEntity.ZSECURITY_CODE6;
                /////////////////////////////////////////////////////
                ///[Foreign Key] Default Constraint; IV_NO ;Parent_ENTITY_NAME:IVRHDTM
                /// 
                ZZTrace.Debug(ZFILE_NAME, "_Entity.IV_NO=" + _Entity.IV_NO);
                // The header lookup runs first because a Verified IVRHDTM row replaces CUS_CODE
                // with its BPN_CODE, and the customer lookup right after uses that replaced code.
                if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.IV_NO ))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(IVRHDTMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("IV_NO", _Entity.IV_NO);
                    _DataPermission.TABLE_NAME      = "IVRHDTM";
                    _DataPermission.AccessCondition( objCondition );
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "IVRHDTM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        IVRHDTMEntity objEntity2 = (IVRHDTMEntity) objEntityContainer[0];
                        if (objEntity2.Verified)
                        {
                             _Entity.IV_NO = objEntity2.IV_NO;
                             _Entity.CUS_CODE = objEntity2.BPN_CODE;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                /////////////////////////////////////////////////////
                ///[Foreign Key] Default Constraint; CUS_CODE ;Parent_ENTITY_NAME:BPNRTBM
                /// 
                ZZTrace.Debug(ZFILE_NAME, "_Entity.CUS_CODE=" + _Entity.CUS_CODE);
                // Fetches the customer name into BPN_NAME01; a miss or an unverified row leaves
                // the name as it was.
                if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.CUS_CODE ))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);
                    _DataPermission.TABLE_NAME      = "BPNRTBM";
                    _DataPermission.AccessCondition( objCondition );
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        BPNRTBMEntity objEntity2 = (BPNRTBMEntity) objEntityContainer[0];
                        if (objEntity2.Verified)
                        {
                             _Entity.CUS_CODE = objEntity2.BPN_CODE;
                             _Entity.BPN_NAME01 = objEntity2.BPN_NAME01;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                /////////////////////////////////////////////////////
                ///[Foreign Key] Default Constraint; ITEM_NO ;Parent_ENTITY_NAME:PARTBLM
                /// 
                ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                // Fetches ITEM_NAME01, ITEM_NAME02 and UOM_CODE for the item; these fields are
                // filled only here, in AddNew and in Update, never by Verify.
                if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.ITEM_NO ))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                    _DataPermission.TABLE_NAME      = "PARTBLM";
                    _DataPermission.AccessCondition( objCondition );
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        PARTBLMEntity objEntity2 = (PARTBLMEntity) objEntityContainer[0];
                        if (objEntity2.Verified)
                        {
                             _Entity.ITEM_NO = objEntity2.ITEM_NO;
                             _Entity.ITEM_NAME01 = objEntity2.ITEM_NAME01;
                             _Entity.ITEM_NAME02 = objEntity2.ITEM_NAME02;
                             _Entity.UOM_CODE = objEntity2.UOM_CODE;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }

                // Verified is set only on this path and on the empty CANCEL path above.
                _Entity.DATA_STATUS_CODE = "Verified";
            }
            return _Entity;
        }

        /// <summary>
        /// Inserts a new IVRDTLM row. After the ADDNEW right check and Verify, it asks ZZHDKeyLib
        /// for the next number, uses the returned DT_NO as IV_DT and refuses if that key already
        /// exists. It then stamps audit and security values, saves, and fills display fields as
        /// Retrieves does. Whatever IV_DT the caller sent is replaced by the generated one.
        /// </summary>
        public UID02806BE AddNew(UID02806BE _Entity)
        {
            /// Access Right Check .
            if (!_DocsPermission.AccessRight("UID02806B",ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02806B", "NotAddnewRight", ""));
                return _Entity;
            }
            ///==================================================================
            /// Transaction Code Initialize:ADDNEW,UPDATE,DELETE
            _Entity.ATVT_CODE = "ADDNEW";
            // Verify may rewrite keys such as SO_NO or ITEM_NO, so the saved row holds the
            // verified values; any exception ends the call before a number is drawn.
            _Entity = Verify( _Entity );
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            //////////////////////////////////////////////////////
            /// Verify =: DUPLICATION CHECK
            IVRDTLMEntity objEntity = new IVRDTLMEntity();
            ////////////////////////////////////////////////////////////////
            /// 
            ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
            objZZHDKeyLib.Trans = Trans; 
            /// 
            objZZHDKeyLib.LNK_COLUMN("IV_NO",_Entity.IV_NO);
            objZZHDKeyLib.LNK_COLUMN_VALUE = _Entity.IV_NO;
            objZZHDKeyLib.PREFIX_CODE = "UID02806B";
            objZZHDKeyLib.getSerial("IVRDTLM");
            // LAST_NO becomes SERIAL_NO on both the stored row and the returned entity, and DT_NO
            // becomes the new IV_DT.
            int ZZLAST_NO   = objZZHDKeyLib.LAST_NO;
            _Entity.IV_DT   = objZZHDKeyLib.DT_NO;
            ////////////////////////////////////////////////////////////////
            objEntity.IV_DT    = _Entity.IV_DT;
            /// 
            Trans.RetrieveEntity(objEntity);
            // RetrieveEntity is called on an entity holding only the new IV_DT, and its Verified
            // flag then decides the outcome: if set, DataExist is returned and nothing is saved.
            if (objEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataExist", _Entity.IV_DT));
                return _Entity;
            }
            else
            {
                // Only the add date and user are set here; the change date and user are not, so
                // the UZCHG values returned are whatever the new entity holds.
                objEntity.ZADD_DATE  = DateTime.Now;
                objEntity.ZADD_USER  = ZZLOGON_ID;
                // Resets TABLE_NAME to IVRDTLM and reloads the rights, since Verify's lookups may
                // have left it naming another table; the six security codes and SECURITY_RIGHT
                // stamped on the row come from this load.
                _DataPermission.TABLE_NAME      = "IVRDTLM";
                _DataPermission.DataAccessRight();
                objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
                objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
                objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
                objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
                objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
                objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
                objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
                _Entity.UZADD_DATE    = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER    = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE    = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER    = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1    = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2    = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3    = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4    = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5    = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6    = objEntity.ZSECURITY_CODE6;

                // Field values are copied onto the row only after the duplicate check, so a
                // refused insert writes nothing.
                objEntity.IV_NO    = _Entity.IV_NO;
                objEntity.IV_DT    = _Entity.IV_DT;
                objEntity.CUS_CODE = _Entity.CUS_CODE;
                objEntity.SO_DT    = _Entity.SO_DT;
                objEntity.SO_NO    = _Entity.SO_NO;
                objEntity.DO_DT    = _Entity.DO_DT;
                objEntity.DO_NO    = _Entity.DO_NO;
                objEntity.ITEM_NO    = _Entity.ITEM_NO;
                objEntity.IV_REQ_QTY    = _Entity.IV_REQ_QTY;
                objEntity.IV_UNIT_PRICE    = _Entity.IV_UNIT_PRICE;
                objEntity.IV_DELY_DATE    = _Entity.IV_DELY_DATE;
                objEntity.IV_DT_RMKS    = _Entity.IV_DT_RMKS;
                objEntity.SERIAL_NO    = ZZLAST_NO;
                _Entity.SERIAL_NO    = ZZLAST_NO;
                ///============================================
                Trans.SaveChanges(objEntity);
                /////////////////////////////////////////////////////
                ///[Foreign Key] Default Constraint; IV_NO ;Parent_ENTITY_NAME:IVRHDTM
                /// 
                ZZTrace.Debug(ZFILE_NAME, "_Entity.IV_NO=" + _Entity.IV_NO);
                // After saving, the same three lookups as in Retrieves fill display fields; they
                // change only the returned entity, not the row just saved.
                if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.IV_NO ))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(IVRHDTMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("IV_NO", _Entity.IV_NO);
                    _DataPermission.TABLE_NAME      = "IVRHDTM";
                    _DataPermission.AccessCondition( objCondition );
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "IVRHDTM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        IVRHDTMEntity objEntity2 = (IVRHDTMEntity) objEntityContainer[0];
                        if (objEntity2.Verified)
                        {
                             _Entity.IV_NO = objEntity2.IV_NO;
                             _Entity.CUS_CODE = objEntity2.BPN_CODE;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                /////////////////////////////////////////////////////
                ///[Foreign Key] Default Constraint; CUS_CODE ;Parent_ENTITY_NAME:BPNRTBM
                /// 
                ZZTrace.Debug(ZFILE_NAME, "_Entity.CUS_CODE=" + _Entity.CUS_CODE);
                if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.CUS_CODE ))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);
                    _DataPermission.TABLE_NAME      = "BPNRTBM";
                    _DataPermission.AccessCondition( objCondition );
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        BPNRTBMEntity objEntity2 = (BPNRTBMEntity) objEntityContainer[0];
                        if (objEntity2.Verified)
                        {
                             _Entity.CUS_CODE = objEntity2.BPN_CODE;
                             _Entity.BPN_NAME01 = objEntity2.BPN_NAME01;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                /////////////////////////////////////////////////////
                ///[Foreign Key] Default Constraint; ITEM_NO ;Parent_ENTITY_NAME:PARTBLM
                /// 
                ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.ITEM_NO ))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                    _DataPermission.TABLE_NAME      = "PARTBLM";
                    _DataPermission.AccessCondition( objCondition );
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        PARTBLMEntity objEntity2 = (PARTBLMEntity) objEntityContainer[0];
                        if (objEntity2.Verified)
                        {
                             _Entity.ITEM_NO = objEntity2.ITEM_NO;
                             _Entity.ITEM_NAME01 = objEntity2.ITEM_NAME01;
                             _Entity.ITEM_NAME02 = objEntity2.ITEM_NAME02;
                             _Entity.UOM_CODE = objEntity2.UOM_CODE;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }

                // Marks the entity Verified only after the save and the display lookups.
                _Entity.DATA_STATUS_CODE = "Verified";
                return _Entity;
            }
        }

        /// <summary>
        /// Rewrites an existing IVRDTLM row found by IV_DT. After the UPDATE right check, it
        /// requires IV_DT and runs Verify, then loads the row under the permission UpdateCondition.
        /// It copies the editable fields and the change audit onto that row, saves it, and returns
        /// display names plus the stored audit and security values. The add-audit and security
        /// columns on the row are left as stored.
        /// </summary>
        public UID02806BE Update(UID02806BE _Entity)
        {
            /// Access Right Check .
            if (!_DocsPermission.AccessRight("UID02806B",ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02806B", "NotUpdateRight", ""));
                return _Entity;
            }
            ///============================================
            /// Transaction Code Initialize:ADDNEW,UPDATE,DELETE
            _Entity.ATVT_CODE = "UPDATE";
            ///==================================================================
            /// Mandatory Field Check : Field=IV_DT ;
            /// 
            if( _Entity.IV_DT == "")
            {
                // A blank IV_DT is recorded but does not return at once; Verify still runs and
                // adds its own findings, and the count test right after then ends the call.
                _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataMiss", ""));
            }
            _Entity = Verify( _Entity );
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            //////////////////////////////////////////////////////
            /// EXIST CHECK
            objRetrieveEntity = new CriteriaRetrieve(typeof(IVRDTLMEntity));
            // Unlike the Verify lookups, this query sets no Top and takes its permission rule from
            // UpdateCondition rather than AccessCondition.
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("IV_DT",_Entity.IV_DT);
            _DataPermission.TABLE_NAME      = "IVRDTLM";
            _DataPermission.UpdateCondition( objCondition );
            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
            // RetrieveEntity gives null when nothing matches; null and an unverified row both give
            // DataNotFd, but only the null case returns at once, while the other reaches the final
            // return.
            if (objEntity != null)
            {
                IVRDTLMEntity objIVRDTLMEntity = (IVRDTLMEntity) objEntity;
                if (objIVRDTLMEntity.Verified)
                {
                    objIVRDTLMEntity.ZCHG_DATE  = DateTime.Now;
                    objIVRDTLMEntity.ZCHG_USER  = ZZLOGON_ID;
                    objIVRDTLMEntity.IV_NO    = _Entity.IV_NO;
                    // IV_DT is written back with the value the row was found by, so the key itself
                    // does not change; the other copied fields take the verified values from the
                    // entity.
                    objIVRDTLMEntity.IV_DT    = _Entity.IV_DT;
                    objIVRDTLMEntity.CUS_CODE = _Entity.CUS_CODE;
                    objIVRDTLMEntity.SO_DT    = _Entity.SO_DT;
                    objIVRDTLMEntity.SO_NO    = _Entity.SO_NO;
                    objIVRDTLMEntity.DO_DT    = _Entity.DO_DT;
                    objIVRDTLMEntity.DO_NO    = _Entity.DO_NO;
                    objIVRDTLMEntity.ITEM_NO    = _Entity.ITEM_NO;
                    objIVRDTLMEntity.IV_REQ_QTY    = _Entity.IV_REQ_QTY;
                    objIVRDTLMEntity.IV_UNIT_PRICE    = _Entity.IV_UNIT_PRICE;
                    objIVRDTLMEntity.IV_DELY_DATE    = _Entity.IV_DELY_DATE;
                    objIVRDTLMEntity.IV_DT_RMKS    = _Entity.IV_DT_RMKS;
                    ///============================================
                    Trans.SaveChanges(objIVRDTLMEntity);
                    /////////////////////////////////////////////////////
                    ///[Foreign Key] Default Constraint; IV_NO ;Parent_ENTITY_NAME:IVRHDTM
                    /// 
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.IV_NO=" + _Entity.IV_NO);
                    // The display lookups follow the save so the entity shows names for the
                    // verified keys; the saved row is not touched again.
                    if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.IV_NO ))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(IVRHDTMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("IV_NO", _Entity.IV_NO);
                        _DataPermission.TABLE_NAME      = "IVRHDTM";
                        _DataPermission.AccessCondition( objCondition );
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "IVRHDTM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            IVRHDTMEntity objEntity2 = (IVRHDTMEntity) objEntityContainer[0];
                            if (objEntity2.Verified)
                            {
                                 _Entity.IV_NO = objEntity2.IV_NO;
                                 _Entity.CUS_CODE = objEntity2.BPN_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    /////////////////////////////////////////////////////
                    ///[Foreign Key] Default Constraint; CUS_CODE ;Parent_ENTITY_NAME:BPNRTBM
                    /// 
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.CUS_CODE=" + _Entity.CUS_CODE);
                    if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.CUS_CODE ))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);
                        _DataPermission.TABLE_NAME      = "BPNRTBM";
                        _DataPermission.AccessCondition( objCondition );
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            BPNRTBMEntity objEntity2 = (BPNRTBMEntity) objEntityContainer[0];
                            if (objEntity2.Verified)
                            {
                                 _Entity.CUS_CODE = objEntity2.BPN_CODE;
                                 _Entity.BPN_NAME01 = objEntity2.BPN_NAME01;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    /////////////////////////////////////////////////////
                    ///[Foreign Key] Default Constraint; ITEM_NO ;Parent_ENTITY_NAME:PARTBLM
                    /// 
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                    if (!Dot.StreamObject.Util.IsNullOrEmpty( _Entity.ITEM_NO ))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                        _DataPermission.TABLE_NAME      = "PARTBLM";
                        _DataPermission.AccessCondition( objCondition );
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity objEntity2 = (PARTBLMEntity) objEntityContainer[0];
                            if (objEntity2.Verified)
                            {
                                 _Entity.ITEM_NO = objEntity2.ITEM_NO;
                                 _Entity.ITEM_NAME01 = objEntity2.ITEM_NAME01;
                                 _Entity.ITEM_NAME02 = objEntity2.ITEM_NAME02;
                                 _Entity.UOM_CODE = objEntity2.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    // The audit and security values returned are those on the row after saving, so
                    // the caller sees the new change date and user next to the original add
                    // values.
                    _Entity.UZADD_DATE    = _Convert.ToDateTimeString(objIVRDTLMEntity.ZADD_DATE);
                    _Entity.UZADD_USER    = objIVRDTLMEntity.ZADD_USER;
                    _Entity.UZCHG_DATE    = _Convert.ToDateTimeString(objIVRDTLMEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER    = objIVRDTLMEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1    = objIVRDTLMEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2    = objIVRDTLMEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3    = objIVRDTLMEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4    = objIVRDTLMEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5    = objIVRDTLMEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6    = objIVRDTLMEntity.ZSECURITY_CODE6;

                    // Verified is set only when the row was found, verified and saved.
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataNotFd", ""));
                return _Entity;
            }
            return _Entity;
        }

        /// <summary>
        /// Removes the IVRDTLM row with the given IV_DT after the DELETE right check. It does not
        /// call Verify, and on success it adds no exception and leaves DATA_STATUS_CODE as it was,
        /// so an empty Exceptions list is the only sign in the returned entity that the delete went
        /// through.
        /// </summary>
        public UID02806BE Delete(UID02806BE _Entity)
        {
            /// Access Right Check .
            if (!_DocsPermission.AccessRight("UID02806B",ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02806B", "NotDeleteRight", ""));
                return _Entity;
            }
            ///=============================================
            ///Mandatory Field Check : Field=IV_DT ;
            /// 
            _Entity.ATVT_CODE = "DELETE";
            // The blank check compares with an empty string exactly; it is the only input check
            // made before deleting.
            if( _Entity.IV_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataMiss", ""));
                return _Entity;
            }
            // Get an entity.
            objRetrieveEntity = new CriteriaRetrieve(typeof(IVRDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("IV_DT",_Entity.IV_DT);
            // DeleteCondition adds its permission rule to this query, so a row the rule excludes
            // reads as not found and gets DataNotFd.
            _DataPermission.DeleteCondition( objCondition );
            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntity != null)
            {
	            // Only a Verified row is deleted; an unverified one returns DataNotFd without
	            // touching storage.
	            if (objEntity.Verified)
                {
	                Trans.DeleteEntity(objEntity);
	            }
	            else
	            {
                    _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataNotFd", ""));
                    return _Entity;
	            }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("IV_DT", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// Returns the entity unchanged, whatever cMethod holds; no exception is added and no data
        /// is read.
        /// </summary>
        public UID02806BE UserDefine(XEventArgs cMethod, UID02806BE _Entity)
        {
            return _Entity;
        }
    }
}
