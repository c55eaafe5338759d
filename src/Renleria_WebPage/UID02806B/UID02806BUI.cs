/*
 * Handles a UID02806B page request by linking a view object that holds the entity and page state
 * with a model object that retrieves, adds, updates, deletes and defaults it. OnInit copies the
 * view's database name, event data and logon id into the action and model. Process then opens a
 * writeable StreamContext, hands it to the model and runs the base processing in a try that rolls
 * back on any exception and always closes the context. Changing handlers commit only when the
 * returned entity has no exceptions, while a retrieve checks for a "Verified" status instead.
 * Every handler copies the returned exceptions to the view.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Resources;
using System.Diagnostics;
using System.Security.Cryptography;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;



namespace Ixlelin.UserPanel
{	
	public class UID02806BUI : BaseAction
	{
		private const string ZFILE_NAME = "UID02806BC";
		private const string IXLELIN_EDITION = "MIN";
		
		#region Local Attributes

    	/// <summary>
    	/// One XEventArgs instance serves every call on this action, so Data entries written by a
    	/// LOOKUP retrieve are still there when OnUserDef later fills its own fields.
    	/// </summary>
    	private XEventArgs _XEventArgs = new XEventArgs();
    	
			private UID02806BM _UID02806BM = new UID02806BM();	    
			
			private WebLookup objWebLookup = new WebLookup();
			private WebOption objWebOption = new WebOption();

			/// <summary>
			/// Only the ACTIVETAB branch of OnRetrieve touches this panel, setting its VIEW_STATUS
			/// from the saved view contexts.
			/// </summary>
			private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
		   
		#endregion

		#region Local Action
		private ZZCaptions _Captions = new ZZCaptions();
		
		//------------------------------------------------------
		//local view object
		private UID02806BV _UID02806BV = new UID02806BV();
		
		public UID02806BUI()
		{
		}
		//------------------------------------------------------
    public override void OnRetrieve(string cDefined_Code)
		{	
			
				_XEventArgs.UDEF_CODE = cDefined_Code;
				//--------------------------------------------------------------------------------------------------
				
					UID02806BE entity = _UID02806BV.Entity;
					//------------------------------------------------------
   				if (cDefined_Code == "LOOKUP")
   				{
					
							// Three cases pick the lookup column: a named column passes through,
							// the ZZLOOKUP_ANY_COLUMN marker expands to a column list, and an
							// empty option falls back to IV_DT. Each case also stores the lookup
							// text and column under the UID02806B panel so ACTIVETAB can restore
							// them.
							if (_UID02806BV.ZZWebOption != "")
							{
								if (_UID02806BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
								{
									_XEventArgs.Data["LOOKUP_DATA"]  	= _UID02806BV.ZZLookup; 
									_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02806BV.ZZWebOption;
									
									_UID02806BV.ZZPanels["UID02806B","lookup"] = _UID02806BV.ZZLookup;
									_UID02806BV.ZZPanels["UID02806B","column"] = _UID02806BV.ZZWebOption;
								}
								else
								{
									// Each column is appended with a leading ';', so the nine give
									// ";IVRDTLM.IV_NO;IVRDTLM.IV_DT;...;IVRDTLM.IV_DT_RMKS",
									// beginning with a separator. The panel keeps the marker, not
									// this list, so a later LOOKUP with the restored option
									// expands it again.
									string cLookupColumn = "";
										cLookupColumn +=		";IVRDTLM.IV_NO";
									
										cLookupColumn +=		";IVRDTLM.IV_DT";
									
										cLookupColumn +=		";IVRDTLM.CUS_CODE";
									
										cLookupColumn +=		";IVRDTLM.SO_DT";
									
										cLookupColumn +=		";IVRDTLM.SO_NO";
									
										cLookupColumn +=		";IVRDTLM.DO_DT";
									
										cLookupColumn +=		";IVRDTLM.DO_NO";
									
										cLookupColumn +=		";IVRDTLM.ITEM_NO";
									
										cLookupColumn +=		";IVRDTLM.IV_DT_RMKS";
									
									_XEventArgs.Data["LOOKUP_DATA"]  	= _UID02806BV.ZZLookup; 
									_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLookupColumn;
									
									_UID02806BV.ZZPanels["UID02806B","lookup"] = _UID02806BV.ZZLookup;
									_UID02806BV.ZZPanels["UID02806B","column"] = "ZZLOOKUP_ANY_COLUMN";
								}
							}
							else
							{
								_XEventArgs.Data["LOOKUP_DATA"]  	= _UID02806BV.ZZLookup; 
								_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "IV_DT";
								
								_UID02806BV.ZZPanels["UID02806B","lookup"] = _UID02806BV.ZZLookup;
								_UID02806BV.ZZPanels["UID02806B","column"] = "IV_DT";
							}

				}
				
				else if (cDefined_Code == "PICKUP")
				{
					// The splitter is set up with '|' and '=' separators and base64 decoding, then
					// indexed by "IV_DT", the same key PK_DATA puts in front of the date before
					// encoding.
					Spliter objSpliter = new Spliter(_UID02806BV.ZZEventOpts);
					objSpliter.Separator = '|';
					objSpliter.Separatorb = '=';
					objSpliter.DecodeBase64 = true;
					objSpliter.Split();
					entity.IV_DT = objSpliter["IV_DT"];
					
				}
				else if (cDefined_Code == "ACTIVETAB")
				{
					
					// Restores the lookup text, column and event stage saved in the UID02806B
					// panel when the tab becomes active again.
					_UID02806BV.ZZLookup = _UID02806BV.ZZPanels["UID02806B","lookup"] ;
					_UID02806BV.ZZWebOption = _UID02806BV.ZZPanels["UID02806B","column"] ;
					_UID02806BV.ZZEventStage = _UID02806BV.ZZPanels["UID02806B","stage"] ;
					
					oWebWxfPanel.VIEW_STATUS = _UID02806BV.ZZPanels.getVContexts("UID02806B","view_status");
					
					entity.IV_NO = _UID02806BV.ZZPanels["UID02806A","XIV_NO"];
					
				}
				// Runs for every code, even after ACTIVETAB set the same value, so the retrieve is
				// always keyed by the XIV_NO under the UID02806A panel and any IV_NO the view
				// entity carried is replaced.
				entity.IV_NO = _UID02806BV.ZZPanels["UID02806A","XIV_NO"];
				//------------------------------------------------------


ZZTrace.Debug( ZFILE_NAME,"...123456...DATA_STATUS_CODE1 ");
				// Retrieves does not commit; only the returned status decides whether the view
				// takes the result.
				UID02806BE resultEntity = _UID02806BM.Retrieves(_XEventArgs,entity);

ZZTrace.Debug( ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + resultEntity.DATA_STATUS_CODE);

// Trace output only; this loop and the lines after it change no state.
foreach( LogisticException le in resultEntity.Exceptions )
{
ZZTrace.Debug( ZFILE_NAME,"...123456...Exceptions " + le.Name + " - " + le.Logistic + " - " + le.Refx );

}
ZZTrace.Debug( ZFILE_NAME,"...123456...Count " + resultEntity.Exceptions.Count);
ZZTrace.Debug(ZFILE_NAME, resultEntity.IV_DT);

				//------------------------------------------------------
				if (cDefined_Code == "LOOKUP")
   				{
					// A result that is not "Verified" leaves the view entity and status codes
					// unchanged, yet its exceptions are still copied below so the page can show
					// why.
					if (resultEntity.DATA_STATUS_CODE == "Verified")
					{
						_UID02806BV.Entity = resultEntity;
						_UID02806BV.ZZVIEW_STATUS_CODE = _UID02806BV.ZZEventStatus;
						
						_UID02806BV.ZZVIEW_STAGEU_CODE = _UID02806BV.ZZEventStage;
					}
				}
				else
				{
					if (resultEntity.DATA_STATUS_CODE == "Verified")
					{
						_UID02806BV.Entity = resultEntity;
						_UID02806BV.ZZVIEW_STATUS_CODE = _UID02806BV.ZZEventStatus;
						
						_UID02806BV.ZZVIEW_STAGEU_CODE = _UID02806BV.ZZEventStage;
					}
				}
				//------------------------------------------------------
				_UID02806BV.Exceptions = resultEntity.Exceptions;

		}
		public override void OnDefault()
		{
			//------------------------------------------------------
			UID02806BE resultEntity = _UID02806BM.Default(_UID02806BV.Entity);
			//------------------------------------------------------
			if (resultEntity.Exceptions.Count == 0)
			{
				// Commit happens only with no exceptions; otherwise the view keeps the entity as
				// entered and only the exceptions are passed on.
				Trans.Commit();
				
				_UID02806BV.Entity = resultEntity;
				_UID02806BV.ZZVIEW_STATUS_CODE = _UID02806BV.ZZEventStatus;
				_UID02806BV.ZZVIEW_STAGEU_CODE = _UID02806BV.ZZEventStage;
			}
			//------------------------------------------------------
			_UID02806BV.Exceptions = resultEntity.Exceptions;
			
		}
		
		public override void OnUpdate()
		{
			//------------------------------------------------------
			UID02806BE resultEntity = _UID02806BM.Update(_UID02806BV.Entity);

ZZTrace.Debug( ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + resultEntity.DATA_STATUS_CODE);

foreach( LogisticException le in resultEntity.Exceptions )
{
ZZTrace.Debug( ZFILE_NAME,"...123456...Exceptions " + le.Name + " - " + le.Logistic + " - " + le.Refx );

}
ZZTrace.Debug( ZFILE_NAME,"...123456...Count " + resultEntity.Exceptions.Count);
			//------------------------------------------------------
			if (resultEntity.Exceptions.Count == 0)
			{

				// A single exception in the returned list skips both the commit and the view
				// update.
				Trans.Commit();
				
				_UID02806BV.Entity = resultEntity;
				_UID02806BV.ZZVIEW_STATUS_CODE = _UID02806BV.ZZEventStatus;
				_UID02806BV.ZZVIEW_STAGEU_CODE = _UID02806BV.ZZEventStage;
			}
			//------------------------------------------------------
			_UID02806BV.Exceptions = resultEntity.Exceptions;
			
		}
		
		public override void OnAddNew()
		{
			//------------------------------------------------------
			UID02806BE resultEntity = _UID02806BM.AddNew(_UID02806BV.Entity);	
ZZTrace.Debug( ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + resultEntity.DATA_STATUS_CODE);

foreach( LogisticException le in resultEntity.Exceptions )
{
ZZTrace.Debug( ZFILE_NAME,"...123456...Exceptions " + le.Name + " - " + le.Logistic + " - " + le.Refx );

}
ZZTrace.Debug( ZFILE_NAME,"...123456...Count " + resultEntity.Exceptions.Count);
			//------------------------------------------------------
			if (resultEntity.Exceptions.Count == 0)
			{
				// Commit runs before the view update, so if Commit throws, Process catches it and
				// the view entity is not replaced.
				Trans.Commit();
				_UID02806BV.Entity = resultEntity;
				_UID02806BV.ZZVIEW_STATUS_CODE = _UID02806BV.ZZEventStatus;
				_UID02806BV.ZZVIEW_STAGEU_CODE = _UID02806BV.ZZEventStage;
			}
			//------------------------------------------------------
			_UID02806BV.Exceptions = resultEntity.Exceptions;
			
		}
		
		public override void OnDelete()
		{
			//------------------------------------------------------
			UID02806BE resultEntity = _UID02806BM.Delete(_UID02806BV.Entity);
			//------------------------------------------------------
			if (resultEntity.Exceptions.Count == 0)
			{
				Trans.Commit();
				// After the delete is committed, the view is refilled by OnRetrieve with "NEXT".
				// That code matches none of its named branches, so only the IV_NO overwrite and
				// the model retrieve run. The delete's exceptions are then assigned last,
				// replacing the list that retrieve set.
				OnRetrieve("NEXT");
				_UID02806BV.ZZVIEW_STATUS_CODE = _UID02806BV.ZZEventStatus;
				_UID02806BV.ZZVIEW_STAGEU_CODE = _UID02806BV.ZZEventStage;
			}
			//------------------------------------------------------
			_UID02806BV.Exceptions = resultEntity.Exceptions;
		}	
		
		/// <summary>
		/// Unlike the default, add, update and delete handlers, this one never calls Trans.Commit.
		/// It passes the current view status and the sender name UID02806B to the model's
		/// UserDefine.
		/// </summary>
		public override void OnUserDef(string cAction_Code,string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events= cAction_Code;
			_XEventArgs.STATUS_CODE= _UID02806BV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02806B";
				
				//------------------------------------------------------
				UID02806BE resultEntity = _UID02806BM.UserDefine(_XEventArgs,_UID02806BV.Entity );
				//------------------------------------------------------
				if (resultEntity.Exceptions.Count == 0)
				{
					_UID02806BV.Entity = resultEntity;
					_UID02806BV.ZZVIEW_STATUS_CODE = _UID02806BV.ZZEventStatus;
					_UID02806BV.ZZVIEW_STAGEU_CODE = _UID02806BV.ZZEventStage;
					ZZTrace.Debug( ZFILE_NAME,cAction_Code + "," + cDefined_Code);
				}
				//------------------------------------------------------
				_UID02806BV.Exceptions = resultEntity.Exceptions;
				
		}
		
		//------------------------------------------------------
    public override void Process()
		{
			
			
			try
			{	
				// In this class Trans is assigned only here, so every Commit and RollBack relies
				// on Process having opened this writeable context from the DbName copied in
				// OnInit.
				Trans = new StreamContext(DbName);
				Trans.Writeable = true;
				
				// The model gets the same context and the view's ZZLiveBlock before Initialize, so
				// its work runs in this transaction.
				_UID02806BM.Trans = Trans;
				_UID02806BM.ZZLiveBlock = _UID02806BV.ZZLiveBlock;
				
				_UID02806BM.Initialize();
				base.Process();
				ZZTrace.Debug( ZFILE_NAME,"Process");
				
			
			}catch (LogisticException e)
			{
				// Logistic errors reach the view as thrown; any other exception is wrapped below
				// as a SystemError LogisticException carrying only its message.
				_UID02806BV.Exceptions.Add(e);
				ZZTrace.Error(ZFILE_NAME,e);
				try
				{
					// A rollback failure is only logged, so the original error stays the one
					// recorded in the view.
					Trans.RollBack();
				}catch(Exception e1)
				{
					ZZTrace.Error(ZFILE_NAME,e1);
				}


			}catch(Exception e2)
			{
				_UID02806BV.Exceptions.Add(new LogisticException("UID02806B", "SystemError", e2.Message));
				ZZTrace.Error(ZFILE_NAME,e2);
				
				try
				{
					// Here a rollback failure is swallowed without logging.
					Trans.RollBack();
				}
				catch(Exception)
				{
				}

			}finally
			{
				// Closes the context on success and failure alike; the next Process call opens a
				// new one.
				Trans.Close(); 
				ZZTrace.Debug( ZFILE_NAME,"Finally" );
			}
			
		}
		

		//------------------------------------------------------
    public override void OnInit(HttpContext objHttpContext)
		{
			//------------------------------------------------------
			_UID02806BV.OnInit(objHttpContext);
			// OnInit must run before Process, because the database name, event args, view status
			// and logon id are all copied from the view after the view's own OnInit.
			DbName = _UID02806BV.DbName;
			//------------------------------------------------------
			DbName = _UID02806BV.DbName;
			//------------------------------------------------------
			ZZEventArgs = _UID02806BV.ZZEventArgs;
			//------------------------------------------------------
			ZZVIEW_STATUS_CODE = _UID02806BV.ZZVIEW_STATUS_CODE;
			
			_UID02806BM.ZZLOGON_ID = _UID02806BV.ZZLOGON_ID;
			//------------------------------------------------------
			_UID02806BV.setValue();
			
		}
		public override void Render(HtmlTextWriter objTextWriter)
		{		
	    // The view's getValue is called before it renders, just as OnInit ends with setValue.
	    _UID02806BV.getValue();
	    
      _UID02806BV.Render(objTextWriter);
      
		}
		#endregion


	}
	
}
