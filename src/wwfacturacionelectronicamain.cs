/*
 * Runs a parameter-only web panel that, when its Llamado parameter is 1, passes twenty invoice
 * filter values to exportwwfacturaelectronica during the Start event. It then either redirects the
 * browser to the returned file name or queues the returned error message. Values arrive through
 * execute, setparameters or the comma-separated query string parsed in INITWEB, and on a post also
 * through hidden fields that RenderHtmlCloseForm writes and STRUP8B0 reads back. webExecute drives
 * a normal request: initialize, INITWEB, the master page, then cleanup. getresponse runs PA8B2,
 * WS8B2 and WE8B2 directly in wrapped mode with a private message list, and the Load event is
 * empty, so no data is loaded.
 */
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Utils;
using GeneXus.Metadata;
using GeneXus.Encryption;
using System;

namespace GeneXus.Programs
{
	/// <summary>
	/// Implements IRequiresSessionState so the ASP.NET request gets session access; all panel state
	/// lives in instance fields shared by the methods below.
	/// </summary>
	public class wwfacturacionelectronicamain : GXDataArea, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Standalone entry: builds its own context, loads the data stores and sets IsMain, so
		/// cleanup closes the connections this context opened.
		/// </summary>
		public wwfacturacionelectronicamain( )
		{
			context = new GxContext(  );
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Embedded entry: reuses the caller's context and leaves IsMain false, so cleanup never
		/// closes the caller's connections.
		/// </summary>
		public wwfacturacionelectronicamain( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		/// <summary>
		/// Copies the twenty ref arguments into the AV fields, runs the full web cycle, then copies
		/// the fields back. A caller therefore sees any value the export procedure changed through
		/// its ref parameters during Start. The argument order matches the setparameters indices 0
		/// to 19 and the query-string order of GetSelfLink.
		/// </summary>
		public void execute( ref long aP0_empresaID ,
		                     ref string aP1_FECabEstadoFactura ,
		                     ref string aP2_FEEmiRznSoc ,
		                     ref string aP3_FEEstadoEntreEmpresas ,
		                     ref string aP4_FEFacturaIDUnico ,
		                     ref DateTime aP5_FEFechaAltafin ,
		                     ref DateTime aP6_FEFechaAltaIni ,
		                     ref DateTime aP7_FEFechaResumenIni ,
		                     ref DateTime aP8_FEFechaResumenFin ,
		                     ref int aP9_FEIDDocNro ,
		                     ref string aP10_FEIDDocSerie ,
		                     ref short aP11_FEIDDocTipoCFE ,
		                     ref string aP12_FERECDOCRECEP ,
		                     ref string aP13_FERecRznSocRecep ,
		                     ref short aP14_SucursalCodDgiSuc ,
		                     ref long aP15_FECabIdFiltro ,
		                     ref string aP16_soloConError ,
		                     ref short aP17_Ferespuestaconfirmada ,
		                     ref bool aP18_ComprobantesExternos ,
		                     ref short aP19_Llamado )
		{
			this.AV5empresaID = aP0_empresaID;
			this.AV7FECabEstadoFactura = aP1_FECabEstadoFactura;
			this.AV8FEEmiRznSoc = aP2_FEEmiRznSoc;
			this.AV9FEEstadoEntreEmpresas = aP3_FEEstadoEntreEmpresas;
			this.AV10FEFacturaIDUnico = aP4_FEFacturaIDUnico;
			this.AV11FEFechaAltafin = aP5_FEFechaAltafin;
			this.AV12FEFechaAltaIni = aP6_FEFechaAltaIni;
			this.AV25FEFechaResumenIni = aP7_FEFechaResumenIni;
			this.AV24FEFechaResumenFin = aP8_FEFechaResumenFin;
			this.AV13FEIDDocNro = aP9_FEIDDocNro;
			this.AV14FEIDDocSerie = aP10_FEIDDocSerie;
			this.AV15FEIDDocTipoCFE = aP11_FEIDDocTipoCFE;
			this.AV16FERECDOCRECEP = aP12_FERECDOCRECEP;
			this.AV17FERecRznSocRecep = aP13_FERecRznSocRecep;
			this.AV6SucursalCodDgiSuc = aP14_SucursalCodDgiSuc;
			this.AV18FECabIdFiltro = aP15_FECabIdFiltro;
			this.AV19soloConError = aP16_soloConError;
			this.AV20Ferespuestaconfirmada = aP17_Ferespuestaconfirmada;
			this.AV21ComprobantesExternos = aP18_ComprobantesExternos;
			this.AV26Llamado = aP19_Llamado;
			executePrivate();
			aP0_empresaID=this.AV5empresaID;
			aP1_FECabEstadoFactura=this.AV7FECabEstadoFactura;
			aP2_FEEmiRznSoc=this.AV8FEEmiRznSoc;
			aP3_FEEstadoEntreEmpresas=this.AV9FEEstadoEntreEmpresas;
			aP4_FEFacturaIDUnico=this.AV10FEFacturaIDUnico;
			aP5_FEFechaAltafin=this.AV11FEFechaAltafin;
			aP6_FEFechaAltaIni=this.AV12FEFechaAltaIni;
			aP7_FEFechaResumenIni=this.AV25FEFechaResumenIni;
			aP8_FEFechaResumenFin=this.AV24FEFechaResumenFin;
			aP9_FEIDDocNro=this.AV13FEIDDocNro;
			aP10_FEIDDocSerie=this.AV14FEIDDocSerie;
			aP11_FEIDDocTipoCFE=this.AV15FEIDDocTipoCFE;
			aP12_FERECDOCRECEP=this.AV16FERECDOCRECEP;
			aP13_FERecRznSocRecep=this.AV17FERecRznSocRecep;
			aP14_SucursalCodDgiSuc=this.AV6SucursalCodDgiSuc;
			aP15_FECabIdFiltro=this.AV18FECabIdFiltro;
			aP16_soloConError=this.AV19soloConError;
			aP17_Ferespuestaconfirmada=this.AV20Ferespuestaconfirmada;
			aP18_ComprobantesExternos=this.AV21ComprobantesExternos;
			aP19_Llamado=this.AV26Llamado;
		}

		void executePrivate( )
		{
			isStatic = false;
			webExecute();
		}

		protected override void createObjects( )
		{
		}

		/// <summary>
		/// Classifies the request by its first URL parameter after DecryptAjaxCall. 'dyncall'
		/// dispatches a dynamic call, and 'gxajaxEvt' is an AJAX event whose parameters start one
		/// position later. Anything else is a plain request that keeps the undecrypted text. A
		/// failed IsValidAjaxCall sets GxWebError to 1, which later stops ExecuteStartEvent and
		/// RenderHtmlContent from doing their work. Parameters are read here only while nGotPars is
		/// 0, and getresponse sets it to 1.
		/// </summary>
		protected void INITWEB( ) {
			context.SetDefaultTheme("Classic");
			initialize_properties( ) ;
			if ( nGotPars == 0 )
			{
				entryPointCalled = false;
				gxfirstwebparm = GetNextPar( );
				// Kept because DecryptAjaxCall replaces the value; a plain request restores this
				// original text as its first parameter.
				gxfirstwebparm_bkp = gxfirstwebparm;
				gxfirstwebparm = DecryptAjaxCall( gxfirstwebparm) ;
				if ( StringUtil.StrCmp(gxfirstwebparm, "dyncall") == 0 )
				{
					/* Ajax Event */
					setAjaxCallMode();
					if ( IsValidAjaxCall( true) )
					{
						dyncall( GetNextPar( )) ;
					}
					else
					{
						GxWebError = 1;
					}
				}
				else
				{
					if ( StringUtil.StrCmp(gxfirstwebparm, "gxajaxEvt") == 0 )
					{
						setAjaxEventMode();
						if ( ! IsValidAjaxCall( true) )
						{
							GxWebError = 1;
							return  ;
						}
						// In event mode the first value is the event marker, so the real first
						// parameter is the next one.
						gxfirstwebparm = GetNextPar( );
					}
					else
					{
						if ( ! IsValidAjaxCall( false) )
						{
							GxWebError = 1;
							return  ;
						}
						gxfirstwebparm = gxfirstwebparm_bkp;
					}
					if ( ! entryPointCalled )
					{
						// Parameters are read strictly in the order GetSelfLink writes them, so a
						// missing or extra value shifts every later field. For example, a query
						// '?5,A,...' sets AV5empresaID to 5 and AV7FECabEstadoFactura to 'A'. Each
						// read is echoed with ajax_rsp_assign_attri so the client copy matches the
						// server value.
						AV5empresaID = (long)(NumberUtil.Val( gxfirstwebparm, "."));
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV5empresaID", StringUtil.LTrim( StringUtil.Str( (decimal)(AV5empresaID), 18, 0)));
						// When the first value is 'viewer', only empresaID is parsed and the other
						// nineteen fields keep whatever values they already hold.
						if ( StringUtil.StrCmp(gxfirstwebparm, "viewer") != 0 )
						{
							AV7FECabEstadoFactura = GetNextPar( );
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV7FECabEstadoFactura", AV7FECabEstadoFactura);
							AV8FEEmiRznSoc = GetNextPar( );
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8FEEmiRznSoc", AV8FEEmiRznSoc);
							AV9FEEstadoEntreEmpresas = GetNextPar( );
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV9FEEstadoEntreEmpresas", AV9FEEstadoEntreEmpresas);
							AV10FEFacturaIDUnico = GetNextPar( );
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV10FEFacturaIDUnico", AV10FEFacturaIDUnico);
							// Dates are parsed with ParseDateParm, the counterpart of the
							// FormatDateParm calls in GetSelfLink, and are echoed with a 99/99/99
							// picture.
							AV11FEFechaAltafin = context.localUtil.ParseDateParm( GetNextPar( ));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV11FEFechaAltafin", context.localUtil.Format(AV11FEFechaAltafin, "99/99/99"));
							AV12FEFechaAltaIni = context.localUtil.ParseDateParm( GetNextPar( ));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV12FEFechaAltaIni", context.localUtil.Format(AV12FEFechaAltaIni, "99/99/99"));
							AV25FEFechaResumenIni = context.localUtil.ParseDateParm( GetNextPar( ));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV25FEFechaResumenIni", context.localUtil.Format(AV25FEFechaResumenIni, "99/99/99"));
							AV24FEFechaResumenFin = context.localUtil.ParseDateParm( GetNextPar( ));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV24FEFechaResumenFin", context.localUtil.Format(AV24FEFechaResumenFin, "99/99/99"));
							// Numbers go through NumberUtil.Val and then a narrowing cast. The Str
							// widths used here and below (7, 3, 4, 15, 1, and 18 for empresaID)
							// match the NToC widths of the hidden fields.
							AV13FEIDDocNro = (int)(NumberUtil.Val( GetNextPar( ), "."));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV13FEIDDocNro), 7, 0)));
							AV14FEIDDocSerie = GetNextPar( );
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV14FEIDDocSerie", AV14FEIDDocSerie);
							AV15FEIDDocTipoCFE = (short)(NumberUtil.Val( GetNextPar( ), "."));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV15FEIDDocTipoCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(AV15FEIDDocTipoCFE), 3, 0)));
							AV16FERECDOCRECEP = GetNextPar( );
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV16FERECDOCRECEP", AV16FERECDOCRECEP);
							AV17FERecRznSocRecep = GetNextPar( );
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV17FERecRznSocRecep", AV17FERecRznSocRecep);
							AV6SucursalCodDgiSuc = (short)(NumberUtil.Val( GetNextPar( ), "."));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV6SucursalCodDgiSuc", StringUtil.LTrim( StringUtil.Str( (decimal)(AV6SucursalCodDgiSuc), 4, 0)));
							AV18FECabIdFiltro = (long)(NumberUtil.Val( GetNextPar( ), "."));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV18FECabIdFiltro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV18FECabIdFiltro), 15, 0)));
							AV19soloConError = GetNextPar( );
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV19soloConError", AV19soloConError);
							AV20Ferespuestaconfirmada = (short)(NumberUtil.Val( GetNextPar( ), "."));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV20Ferespuestaconfirmada", StringUtil.Str( (decimal)(AV20Ferespuestaconfirmada), 1, 0));
							// BooleanUtil.Val reads the text that BoolToStr writes into the URL
							// and the hidden field.
							AV21ComprobantesExternos = BooleanUtil.Val( GetNextPar( ));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV21ComprobantesExternos", StringUtil.BoolToStr( AV21ComprobantesExternos));
							AV26Llamado = (short)(NumberUtil.Val( GetNextPar( ), "."));
							context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV26Llamado", StringUtil.Str( (decimal)(AV26Llamado), 1, 0));
						}
					}
				}
			}
		}

		/// <summary>
		/// On first use, createObjects and initialize run before INITWEB because INITWEB calls
		/// initialize_properties, which writes to Form. For a normal request, appmasterpage is
		/// loaded by name with a new context that shares this handle, the data stores and the HTTP
		/// context, and this panel becomes its data area. In AJAX call mode (dyncall) the master
		/// page is skipped and only cleanup follows.
		/// </summary>
		public override void webExecute( )
		{
			if ( ( initialized == 0 ) )
			{
				createObjects();
				initialize();
			}
			INITWEB( ) ;
			if ( ! isAjaxCallMode( ) )
			{
				MasterPageObj = (GeneXus.Http.GXMasterPage) ClassLoader.GetInstance("appmasterpage", "GeneXus.Programs.appmasterpage", new Object[] {new GxContext( context.handle, context.DataStores, context.HttpContext)}) ;
				MasterPageObj.setDataArea(this,false);
				MasterPageObj.webExecute();
				// An AJAX request with no error gets either the JSON response, or, when Start has
				// set wjLoc, a redirect to that location followed by the queued AJAX commands.
				if ( ( GxWebError == 0 ) && context.isAjaxRequest( ) )
				{
					this.enableOutput();
					if ( ! context.isAjaxRequest( ) )
					{
						context.GX_webresponse.AppendHeader("Cache-Control", "max-age=0");
					}
					if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) )
					{
						context.GX_webresponse.AddString(context.getJSONResponse( ));
					}
					else
					{
						if ( context.isAjaxRequest( ) )
						{
							disableOutput();
						}
						RenderHtmlHeaders( ) ;
						context.Redirect( context.wjLoc );
						context.DispatchAjaxCommands();
					}
				}
			}
			// Runs on every path: flushes output, and closes connections only when this instance
			// owns its context.
			cleanup();
		}

		/// <summary>
		/// Runs PA8B2 for the session key. START8B2 then runs only for a non-AJAX request without a
		/// parameter error. Returns 1 in AJAX call mode and 0 otherwise.
		/// </summary>
		public override short ExecuteStartEvent( )
		{
			PA8B2( ) ;
			gxajaxcallmode = (short)(isAjaxCallMode( ) ? 1 : 0);
			if ( (0==gxajaxcallmode) && ( GxWebError == 0 ) )
			{
				START8B2( ) ;
			}
			return gxajaxcallmode ;
		}

		public override void RenderHtmlHeaders( )
		{
			GxWebStd.gx_html_headers( context, 0, "", "", Form.Meta, Form.Metaequiv);
		}

		/// <summary>
		/// Writes the title, an optional BASE tag from sDynURL (which only getresponse sets), the
		/// theme and form scripts, and then the body tag. The body starts at opacity 0, and
		/// keyboard handlers are attached only when not wrapped. In wrapped mode the form tag and
		/// its three hidden event fields are not written.
		/// </summary>
		public override void RenderHtmlOpenForm( )
		{
			context.WriteHtmlText( "<title>") ;
			context.SendWebValue( Form.Caption) ;
			context.WriteHtmlTextNl( "</title>") ;
			if ( StringUtil.Len( sDynURL) > 0 )
			{
				context.WriteHtmlText( "<BASE href=\""+sDynURL+"\" />") ;
			}
			define_styles( ) ;
			if ( ! ( ( nGXWrapped == 1 ) ) )
			{
				MasterPageObj.master_styles();
			}
			// Smart devices get a separate set of SD scripts; both branches load gxtimezone.js and
			// gxcfg.js.
			if ( ! context.isSmartDevice( ) )
			{
				context.AddJavascriptSource("gxtimezone.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxgral.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxcfg.js", "?"+"202162820141996");
			}
			else
			{
				context.AddJavascriptSource("gxtimezone.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxapiSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxfxSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxhtmlSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxtypesSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxpopupSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxfrmutlSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxgridSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("JavaScripTableSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("rijndaelSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxgralSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxcfg.js", "?"+context.GetBuildNumber( 80183));
			}
			context.WriteHtmlText( Form.Headerrawhtml) ;
			context.CloseHtmlHeader( ) ;
			FormProcess = ((nGXWrapped==0) ? " onkeyup=\"gx.evt.onkeyup(event)\" onkeypress=\"gx.evt.onkeypress(event,false,false)\" onkeydown=\"gx.evt.onkeypress(null,false,false)\"" : "") ;
			context.WriteHtmlText( "<body") ;
			context.WriteHtmlText( " style=\"-moz-opacity:0;opacity:0;"+"background-color:"+context.BuildHTMLColor( Form.Backcolor)+";"+(String.IsNullOrEmpty(StringUtil.RTrim( Form.Background)) ? "" : " background-image:url("+context.convertURL( Form.Background)+")")+"\""+FormProcess+">") ;
			context.skipLines(1);
			if ( ! ( ( nGXWrapped == 1 ) ) )
			{
				// The action URL repeats all twenty parameters in INITWEB order. A post therefore
				// re-enters INITWEB with the same values before STRUP8B0 reads the hidden fields.
				context.WriteHtmlTextNl( "<form id=\"MAINFORM\" onsubmit=\"try{return gx.csv.validForm()}catch(e){return true;}\" name=\"MAINFORM\" method=\"post\" class=\"\" novalidate action=\""+formatLink("wwfacturacionelectronicamain.aspx") + "?" + UrlEncode("" +AV5empresaID) + "," + UrlEncode(StringUtil.RTrim(AV7FECabEstadoFactura)) + "," + UrlEncode(StringUtil.RTrim(AV8FEEmiRznSoc)) + "," + UrlEncode(StringUtil.RTrim(AV9FEEstadoEntreEmpresas)) + "," + UrlEncode(StringUtil.RTrim(AV10FEFacturaIDUnico)) + "," + UrlEncode(DateTimeUtil.FormatDateParm(AV11FEFechaAltafin)) + "," + UrlEncode(DateTimeUtil.FormatDateParm(AV12FEFechaAltaIni)) + "," + UrlEncode(DateTimeUtil.FormatDateParm(AV25FEFechaResumenIni)) + "," + UrlEncode(DateTimeUtil.FormatDateParm(AV24FEFechaResumenFin)) + "," + UrlEncode("" +AV13FEIDDocNro) + "," + UrlEncode(StringUtil.RTrim(AV14FEIDDocSerie)) + "," + UrlEncode("" +AV15FEIDDocTipoCFE) + "," + UrlEncode(StringUtil.RTrim(AV16FERECDOCRECEP)) + "," + UrlEncode(StringUtil.RTrim(AV17FERecRznSocRecep)) + "," + UrlEncode("" +AV6SucursalCodDgiSuc) + "," + UrlEncode("" +AV18FECabIdFiltro) + "," + UrlEncode(StringUtil.RTrim(AV19soloConError)) + "," + UrlEncode("" +AV20Ferespuestaconfirmada) + "," + UrlEncode(StringUtil.BoolToStr(AV21ComprobantesExternos)) + "," + UrlEncode("" +AV26Llamado) + "\">") ;
				// EVT8B2 reads _EventName, _EventGridId and _EventRowId from these fields on a
				// post.
				GxWebStd.gx_hidden_field( context, "_EventName", "");
				GxWebStd.gx_hidden_field( context, "_EventGridId", "");
				GxWebStd.gx_hidden_field( context, "_EventRowId", "");
			}
		}

		/// <summary>
		/// Persists each parameter in a hidden field named with a v prefix and the upper-cased
		/// variable name. STRUP8B0 reads the same names back on POST, so any renamed field must be
		/// renamed in both places. Numbers are written with NToC at the same widths used elsewhere,
		/// and dates with DToC using the / separator.
		/// </summary>
		public override void RenderHtmlCloseForm( )
		{
			GxWebStd.gx_hidden_field( context, "vEMPRESAID", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV5empresaID), 18, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFECABESTADOFACTURA", StringUtil.RTrim( AV7FECabEstadoFactura));
			GxWebStd.gx_hidden_field( context, "vFEEMIRZNSOC", StringUtil.RTrim( AV8FEEmiRznSoc));
			GxWebStd.gx_hidden_field( context, "vFEESTADOENTREEMPRESAS", StringUtil.RTrim( AV9FEEstadoEntreEmpresas));
			GxWebStd.gx_hidden_field( context, "vFEFACTURAIDUNICO", StringUtil.RTrim( AV10FEFacturaIDUnico));
			GxWebStd.gx_hidden_field( context, "vFEFECHAALTAFIN", context.localUtil.DToC( AV11FEFechaAltafin, 0, "/"));
			GxWebStd.gx_hidden_field( context, "vFEFECHAALTAINI", context.localUtil.DToC( AV12FEFechaAltaIni, 0, "/"));
			GxWebStd.gx_hidden_field( context, "vFEFECHARESUMENINI", context.localUtil.DToC( AV25FEFechaResumenIni, 0, "/"));
			GxWebStd.gx_hidden_field( context, "vFEFECHARESUMENFIN", context.localUtil.DToC( AV24FEFechaResumenFin, 0, "/"));
			GxWebStd.gx_hidden_field( context, "vFEIDDOCNRO", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV13FEIDDocNro), 7, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFEIDDOCSERIE", StringUtil.RTrim( AV14FEIDDocSerie));
			GxWebStd.gx_hidden_field( context, "vFEIDDOCTIPOCFE", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV15FEIDDocTipoCFE), 3, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFERECDOCRECEP", StringUtil.RTrim( AV16FERECDOCRECEP));
			GxWebStd.gx_hidden_field( context, "vFERECRZNSOCRECEP", StringUtil.RTrim( AV17FERecRznSocRecep));
			GxWebStd.gx_hidden_field( context, "vSUCURSALCODDGISUC", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV6SucursalCodDgiSuc), 4, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFECABIDFILTRO", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV18FECabIdFiltro), 15, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vSOLOCONERROR", StringUtil.RTrim( AV19soloConError));
			GxWebStd.gx_hidden_field( context, "vFERESPUESTACONFIRMADA", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV20Ferespuestaconfirmada), 1, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vCOMPROBANTESEXTERNOS", StringUtil.BoolToStr( AV21ComprobantesExternos));
			GxWebStd.gx_hidden_field( context, "vLLAMADO", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV26Llamado), 1, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "GX_FocusControl", GX_FocusControl);
			// Key, component objects, server commands and state are emitted before the closing
			// form tag is written.
			SendAjaxEncryptionKey();
			SendComponentObjects();
			SendServerCommands();
			SendState();
			if ( ! ( ( nGXWrapped == 1 ) ) )
			{
				context.WriteHtmlTextNl( "</form>") ;
			}
			// Page scripts are added after the form; include_jscripts adds nothing in wrapped
			// mode.
			include_jscripts( ) ;
		}

		/// <summary>
		/// The body is rendered only for a non-AJAX request with no parameter error. WE8B2 then
		/// refreshes, which runs Load and writes the message list.
		/// </summary>
		public override void RenderHtmlContent( )
		{
			gxajaxcallmode = (short)(isAjaxCallMode( ) ? 1 : 0);
			if ( (0==gxajaxcallmode) && ( GxWebError == 0 ) )
			{
				WE8B2( ) ;
			}
		}

		public override void DispatchEvents( )
		{
			EVT8B2 ();
		}

		/// <summary>
		/// No Enter event exists, so the ENTER branch of EVT8B2 only runs dynload_actions.
		/// </summary>
		public override bool HasEnterEvent( )
		{
			return false ;
		}

		public override String GetPgmname( )
		{
			return "WWFacturacionElectronicaMain" ;
		}

		public override String GetPgmdesc( )
		{
			return "WWFacturacion Electronica Main" ;
		}

		public override GXWebForm GetForm( )
		{
			return Form ;
		}

		/// <summary>
		/// Builds the page URL with all twenty parameters after '?', separated by commas and each
		/// URL-encoded. Strings are right-trimmed, dates use FormatDateParm and the flag uses
		/// BoolToStr. INITWEB parses exactly this order.
		/// </summary>
		public override String GetSelfLink( )
		{
			return formatLink("wwfacturacionelectronicamain.aspx") + "?" + UrlEncode("" +AV5empresaID) + "," + UrlEncode(StringUtil.RTrim(AV7FECabEstadoFactura)) + "," + UrlEncode(StringUtil.RTrim(AV8FEEmiRznSoc)) + "," + UrlEncode(StringUtil.RTrim(AV9FEEstadoEntreEmpresas)) + "," + UrlEncode(StringUtil.RTrim(AV10FEFacturaIDUnico)) + "," + UrlEncode(DateTimeUtil.FormatDateParm(AV11FEFechaAltafin)) + "," + UrlEncode(DateTimeUtil.FormatDateParm(AV12FEFechaAltaIni)) + "," + UrlEncode(DateTimeUtil.FormatDateParm(AV25FEFechaResumenIni)) + "," + UrlEncode(DateTimeUtil.FormatDateParm(AV24FEFechaResumenFin)) + "," + UrlEncode("" +AV13FEIDDocNro) + "," + UrlEncode(StringUtil.RTrim(AV14FEIDDocSerie)) + "," + UrlEncode("" +AV15FEIDDocTipoCFE) + "," + UrlEncode(StringUtil.RTrim(AV16FERECDOCRECEP)) + "," + UrlEncode(StringUtil.RTrim(AV17FERecRznSocRecep)) + "," + UrlEncode("" +AV6SucursalCodDgiSuc) + "," + UrlEncode("" +AV18FECabIdFiltro) + "," + UrlEncode(StringUtil.RTrim(AV19soloConError)) + "," + UrlEncode("" +AV20Ferespuestaconfirmada) + "," + UrlEncode(StringUtil.BoolToStr(AV21ComprobantesExternos)) + "," + UrlEncode("" +AV26Llamado);
		}

		/// <summary>
		/// The wbLoad guard makes headers and the message list get written once per START8B2 cycle.
		/// In wrapped mode it also writes the headers and opening form itself, because getresponse
		/// runs without the master page. In an AJAX request output is disabled first.
		/// </summary>
		protected void WB8B0( )
		{
			if ( context.isAjaxRequest( ) )
			{
				disableOutput();
			}
			if ( ! wbLoad )
			{
				if ( ( nGXWrapped == 1 ) )
				{
					RenderHtmlHeaders( ) ;
					RenderHtmlOpenForm( ) ;
				}
				GxWebStd.gx_msg_list( context, "", context.GX_msglist.DisplayMode, "", "", "", "false");
			}
			wbLoad = true;
		}

		/// <summary>
		/// Resets the load flags and clears wjLoc and the return markers before STRUP8B0, so a
		/// redirect location left by an earlier pass does not carry into this one.
		/// </summary>
		protected void START8B2( )
		{
			wbLoad = false;
			wbEnd = 0;
			wbStart = 0;
			Form.Meta.addItem("generator", "GeneXus C# 10_2_5-80183", 0) ;
			Form.Meta.addItem("description", "WWFacturacion Electronica Main", 0) ;
			context.wjLoc = "" ;
			context.nUserReturn = 0;
			context.wbHandled = 0;
			if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
			{
			}
			wbErr = false;
			STRUP8B0( ) ;
		}

		/// <summary>
		/// Used by getresponse: the start sequence first, then posted-event dispatch.
		/// </summary>
		protected void WS8B2( )
		{
			START8B2( ) ;
			EVT8B2 ();
		}

		/// <summary>
		/// An event is dispatched only for a POST with no pending redirect, no user return and no
		/// error. The first character of the event name is its type. 'M' events are ignored and
		/// leave wbHandled unchanged, while 'E' events must end with '.'. Example: _EventName
		/// 'ESTART.' gives type 'E' and remainder 'START.', which ends in '.', is trimmed to
		/// 'START', and runs dynload_actions and then E118B2. Every non-M event, recognized or not,
		/// sets wbHandled to 1.
		/// </summary>
		protected void EVT8B2( )
		{
			if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
			{
				if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) && ( context.nUserReturn != 1 ) && ! wbErr )
				{
					/* Read Web Panel buttons. */
					sEvt = cgiGet( "_EventName");
					EvtGridId = cgiGet( "_EventGridId");
					EvtRowId = cgiGet( "_EventRowId");
					if ( StringUtil.Len( sEvt) > 0 )
					{
						sEvtType = StringUtil.Left( sEvt, 1);
						sEvt = StringUtil.Right( sEvt, (short)(StringUtil.Len( sEvt)-1));
						if ( StringUtil.StrCmp(sEvtType, "M") != 0 )
						{
							if ( StringUtil.StrCmp(sEvtType, "E") == 0 )
							{
								sEvtType = StringUtil.Right( sEvt, 1);
								if ( StringUtil.StrCmp(sEvtType, ".") == 0 )
								{
									sEvt = StringUtil.Left( sEvt, (short)(StringUtil.Len( sEvt)-1));
									if ( StringUtil.StrCmp(sEvt, "RFR") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
									}
									else if ( StringUtil.StrCmp(sEvt, "START") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
										/* Execute user event: Start */
										E118B2 ();
									}
									else if ( StringUtil.StrCmp(sEvt, "LOAD") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
										/* Execute user event: Load */
										E128B2 ();
									}
									else if ( StringUtil.StrCmp(sEvt, "ENTER") == 0 )
									{
										context.wbHandled = 1;
										if ( ! wbErr )
										{
											Rfr0gs = false;
											if ( ! Rfr0gs )
											{
											}
											dynload_actions( ) ;
										}
									}
									else if ( StringUtil.StrCmp(sEvt, "LSCR") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
										dynload_actions( ) ;
									}
								}
								else
								{
								}
							}
							context.wbHandled = 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Skipped when a redirect is pending. Otherwise Refresh runs Load, and the redirect check
		/// repeats because Load could set one. RenderHtmlCloseForm is called here only in wrapped
		/// mode.
		/// </summary>
		protected void WE8B2( )
		{
			if ( ! GxWebStd.gx_redirect( context) )
			{
				Rfr0gs = true;
				Refresh( ) ;
				if ( ! GxWebStd.gx_redirect( context) )
				{
					if ( ( nGXWrapped == 1 ) )
					{
						RenderHtmlCloseForm( ) ;
					}
				}
			}
		}

		/// <summary>
		/// Runs once per instance through nDonePA. If the browser sent no GX_SESSION_ID cookie, one
		/// is set that holds the encryption key encrypted under the server key. GXKey is then
		/// decrypted from that cookie with the server key.
		/// </summary>
		protected void PA8B2( )
		{
			if ( nDonePA == 0 )
			{
				if ( String.IsNullOrEmpty(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) )
				{
					gxcookieaux = context.SetCookie( "GX_SESSION_ID", Crypto.Encrypt64( Crypto.GetEncryptionKey( ), Crypto.GetServerKey( )), "", DateTime.MinValue, "", 0);
				}
				GXKey = Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
				if ( ! context.isAjaxRequest( ) )
				{
				}
				nDonePA = 1;
			}
		}

		protected void dynload_actions( )
		{
		}

		protected void Refresh( )
		{
			/* Refresh Rules */
			RF8B2 ();
		}

		/// <summary>
		/// Loads only when no redirect is pending and the user has not returned. Because Load is
		/// empty, this step amounts to WB8B0 writing headers and messages.
		/// </summary>
		protected void RF8B2( )
		{
			if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) && ( context.nUserReturn != 1 ) )
			{
				/* Load data into screen */
				/* Execute user event: Load */
				E128B2 ();
				WB8B0( ) ;
			}
		}

		/// <summary>
		/// Start runs before the posted hidden fields are read. On a POST, E118B2 therefore sees
		/// the values INITWEB parsed from the action URL, and the hidden-field values overwrite
		/// them afterwards. wbGlbDoneStart is 0 during the Start call and 1 after it.
		/// </summary>
		protected void STRUP8B0( )
		{
			/* Before Start, stand alone formulas. */
			context.Gx_err = 0;
			context.wbGlbDoneStart = 0;
			/* Execute Start event if defined. */
			/* Execute user event: Start */
			E118B2 ();
			context.wbGlbDoneStart = 1;
			/* After Start, stand alone formulas. */
			if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
			{
				/* Read saved values. */
				AV5empresaID = (long)(context.localUtil.CToN( cgiGet( "vEMPRESAID"), ",", "."));
				AV7FECabEstadoFactura = cgiGet( "vFECABESTADOFACTURA");
				AV8FEEmiRznSoc = cgiGet( "vFEEMIRZNSOC");
				AV9FEEstadoEntreEmpresas = cgiGet( "vFEESTADOENTREEMPRESAS");
				AV10FEFacturaIDUnico = cgiGet( "vFEFACTURAIDUNICO");
				AV11FEFechaAltafin = context.localUtil.CToD( cgiGet( "vFEFECHAALTAFIN"), 0);
				AV12FEFechaAltaIni = context.localUtil.CToD( cgiGet( "vFEFECHAALTAINI"), 0);
				AV25FEFechaResumenIni = context.localUtil.CToD( cgiGet( "vFEFECHARESUMENINI"), 0);
				AV24FEFechaResumenFin = context.localUtil.CToD( cgiGet( "vFEFECHARESUMENFIN"), 0);
				AV13FEIDDocNro = (int)(context.localUtil.CToN( cgiGet( "vFEIDDOCNRO"), ",", "."));
				AV14FEIDDocSerie = cgiGet( "vFEIDDOCSERIE");
				AV15FEIDDocTipoCFE = (short)(context.localUtil.CToN( cgiGet( "vFEIDDOCTIPOCFE"), ",", "."));
				AV16FERECDOCRECEP = cgiGet( "vFERECDOCRECEP");
				AV17FERecRznSocRecep = cgiGet( "vFERECRZNSOCRECEP");
				AV6SucursalCodDgiSuc = (short)(context.localUtil.CToN( cgiGet( "vSUCURSALCODDGISUC"), ",", "."));
				AV18FECabIdFiltro = (long)(context.localUtil.CToN( cgiGet( "vFECABIDFILTRO"), ",", "."));
				AV19soloConError = cgiGet( "vSOLOCONERROR");
				AV20Ferespuestaconfirmada = (short)(context.localUtil.CToN( cgiGet( "vFERESPUESTACONFIRMADA"), ",", "."));
				AV21ComprobantesExternos = StringUtil.StrToBool( cgiGet( "vCOMPROBANTESEXTERNOS"));
				AV26Llamado = (short)(context.localUtil.CToN( cgiGet( "vLLAMADO"), ",", "."));
				// GXKey is decrypted again from the cookie on every post.
				GXKey = Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
			}
			else
			{
				dynload_actions( ) ;
			}
		}

		protected void GXStart( )
		{
			/* Execute user event: Start */
			E118B2 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Does nothing unless AV26Llamado is 1. The export procedure receives every filter by ref
		/// and may change any of them, so the echoes below push the possibly changed values to the
		/// client. AV27InformeDGI is passed by value and is '' after initialize.
		/// </summary>
		protected void E118B2( )
		{
			/* Start Routine */
			if ( AV26Llamado == 1 )
			{
				// The procedure's last argument is a ref long, so the short field passes through
				// GXt_int1. Convert.ToInt16 throws OverflowException if the returned value falls
				// outside -32768 to 32767.
				GXt_int1 = AV28FEIDDOCIndCobPropia;
				new exportwwfacturaelectronica(context ).execute( ref  AV5empresaID, ref  AV7FECabEstadoFactura, ref  AV8FEEmiRznSoc, ref  AV9FEEstadoEntreEmpresas, ref  AV10FEFacturaIDUnico, ref  AV11FEFechaAltafin, ref  AV12FEFechaAltaIni, ref  AV25FEFechaResumenIni, ref  AV24FEFechaResumenFin, ref  AV13FEIDDocNro, ref  AV14FEIDDocSerie, ref  AV15FEIDDocTipoCFE, ref  AV16FERECDOCRECEP, ref  AV17FERecRznSocRecep, ref  AV6SucursalCodDgiSuc, ref  AV18FECabIdFiltro, ref  AV19soloConError, ref  AV20Ferespuestaconfirmada, ref  AV21ComprobantesExternos, out  AV22ExcelFilename, out  AV23ErrorMessage, AV27InformeDGI, ref  GXt_int1) ;
				AV28FEIDDOCIndCobPropia = Convert.ToInt16(GXt_int1);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV5empresaID", StringUtil.LTrim( StringUtil.Str( (decimal)(AV5empresaID), 18, 0)));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV7FECabEstadoFactura", AV7FECabEstadoFactura);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8FEEmiRznSoc", AV8FEEmiRznSoc);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV9FEEstadoEntreEmpresas", AV9FEEstadoEntreEmpresas);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV10FEFacturaIDUnico", AV10FEFacturaIDUnico);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV11FEFechaAltafin", context.localUtil.Format(AV11FEFechaAltafin, "99/99/99"));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV12FEFechaAltaIni", context.localUtil.Format(AV12FEFechaAltaIni, "99/99/99"));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV25FEFechaResumenIni", context.localUtil.Format(AV25FEFechaResumenIni, "99/99/99"));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV24FEFechaResumenFin", context.localUtil.Format(AV24FEFechaResumenFin, "99/99/99"));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV13FEIDDocNro), 7, 0)));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV14FEIDDocSerie", AV14FEIDDocSerie);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV15FEIDDocTipoCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(AV15FEIDDocTipoCFE), 3, 0)));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV16FERECDOCRECEP", AV16FERECDOCRECEP);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV17FERecRznSocRecep", AV17FERecRznSocRecep);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV6SucursalCodDgiSuc", StringUtil.LTrim( StringUtil.Str( (decimal)(AV6SucursalCodDgiSuc), 4, 0)));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV18FECabIdFiltro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV18FECabIdFiltro), 15, 0)));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV19soloConError", AV19soloConError);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV20Ferespuestaconfirmada", StringUtil.Str( (decimal)(AV20Ferespuestaconfirmada), 1, 0));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV21ComprobantesExternos", StringUtil.BoolToStr( AV21ComprobantesExternos));
				// A non-empty file name becomes the redirect target in wjLoc. That makes RF8B2
				// skip loading, and for an AJAX request webExecute performs the redirect. An empty
				// name means failure, and the error text goes to the message list instead.
				if ( StringUtil.StrCmp(AV22ExcelFilename, "") != 0 )
				{
					context.wjLoc = formatLink(AV22ExcelFilename) ;
					context.wjLocDisableFrm = 0;
				}
				else
				{
					GX_msglist.addItem(AV23ErrorMessage);
				}
			}
		}

		protected void nextLoad( )
		{
		}

		protected void E128B2( )
		{
			/* Load Routine */
		}

		/// <summary>
		/// Positional contract in the same order as execute: index 0 is empresaID and index 19 is
		/// Llamado. Numeric slots go through Convert, so numeric strings also work. String, date
		/// and bool slots are direct casts and throw InvalidCastException for any other type.
		/// createObjects and initialize run first so Form and the message lists exist before values
		/// are echoed.
		/// </summary>
		public override void setparameters( Object[] obj )
		{
			createObjects();
			initialize();
			AV5empresaID = Convert.ToInt64(getParm(obj,0));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV5empresaID", StringUtil.LTrim( StringUtil.Str( (decimal)(AV5empresaID), 18, 0)));
			AV7FECabEstadoFactura = (string)getParm(obj,1);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV7FECabEstadoFactura", AV7FECabEstadoFactura);
			AV8FEEmiRznSoc = (string)getParm(obj,2);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8FEEmiRznSoc", AV8FEEmiRznSoc);
			AV9FEEstadoEntreEmpresas = (string)getParm(obj,3);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV9FEEstadoEntreEmpresas", AV9FEEstadoEntreEmpresas);
			AV10FEFacturaIDUnico = (string)getParm(obj,4);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV10FEFacturaIDUnico", AV10FEFacturaIDUnico);
			AV11FEFechaAltafin = (DateTime)getParm(obj,5);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV11FEFechaAltafin", context.localUtil.Format(AV11FEFechaAltafin, "99/99/99"));
			AV12FEFechaAltaIni = (DateTime)getParm(obj,6);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV12FEFechaAltaIni", context.localUtil.Format(AV12FEFechaAltaIni, "99/99/99"));
			AV25FEFechaResumenIni = (DateTime)getParm(obj,7);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV25FEFechaResumenIni", context.localUtil.Format(AV25FEFechaResumenIni, "99/99/99"));
			AV24FEFechaResumenFin = (DateTime)getParm(obj,8);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV24FEFechaResumenFin", context.localUtil.Format(AV24FEFechaResumenFin, "99/99/99"));
			AV13FEIDDocNro = Convert.ToInt32(getParm(obj,9));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV13FEIDDocNro), 7, 0)));
			AV14FEIDDocSerie = (string)getParm(obj,10);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV14FEIDDocSerie", AV14FEIDDocSerie);
			AV15FEIDDocTipoCFE = Convert.ToInt16(getParm(obj,11));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV15FEIDDocTipoCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(AV15FEIDDocTipoCFE), 3, 0)));
			AV16FERECDOCRECEP = (string)getParm(obj,12);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV16FERECDOCRECEP", AV16FERECDOCRECEP);
			AV17FERecRznSocRecep = (string)getParm(obj,13);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV17FERecRznSocRecep", AV17FERecRznSocRecep);
			AV6SucursalCodDgiSuc = Convert.ToInt16(getParm(obj,14));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV6SucursalCodDgiSuc", StringUtil.LTrim( StringUtil.Str( (decimal)(AV6SucursalCodDgiSuc), 4, 0)));
			AV18FECabIdFiltro = Convert.ToInt64(getParm(obj,15));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV18FECabIdFiltro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV18FECabIdFiltro), 15, 0)));
			AV19soloConError = (string)getParm(obj,16);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV19soloConError", AV19soloConError);
			AV20Ferespuestaconfirmada = Convert.ToInt16(getParm(obj,17));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV20Ferespuestaconfirmada", StringUtil.Str( (decimal)(AV20Ferespuestaconfirmada), 1, 0));
			AV21ComprobantesExternos = (bool)getParm(obj,18);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV21ComprobantesExternos", StringUtil.BoolToStr( AV21ComprobantesExternos));
			AV26Llamado = Convert.ToInt16(getParm(obj,19));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV26Llamado", StringUtil.Str( (decimal)(AV26Llamado), 1, 0));
		}

		/// <summary>
		/// Renders the panel embedded. It swaps in LclMsgLst so messages stay local, sets sDynURL
		/// and wrapped mode, and marks parameters as already supplied with nGotPars 1. It then runs
		/// PA8B2, WS8B2 and WE8B2 directly, without webExecute or the master page. Afterwards the
		/// previous message list is restored and wrapped mode is set back to false. The HTML goes
		/// to the context output, and the return value is always empty.
		/// </summary>
		public override string getresponse( string sGXDynURL )
		{
			context.SetDefaultTheme("Classic");
			initialize_properties( ) ;
			BackMsgLst = context.GX_msglist;
			context.GX_msglist= LclMsgLst;
			sDynURL = sGXDynURL;
			nGotPars = 1;
			nGXWrapped = 1;
			context.SetWrapped(true);
			PA8B2( ) ;
			WS8B2( ) ;
			WE8B2( ) ;
			cleanup();
			context.SetWrapped(false);
			context.GX_msglist= BackMsgLst;
			return "";
		}

		public void responsestatic( string sGXDynURL )
		{
		}

		/// <summary>
		/// Adds the stylesheet named after the current theme, then every script in Form.Jscriptsrc.
		/// The collection is 1-based, so idxLst runs from 1 to Count inclusive.
		/// </summary>
		protected void define_styles( )
		{
			AddThemeStyleSheetFile("", context.GetTheme( )+".css", "?19362921");
			idxLst = 1;
			while ( idxLst <= Form.Jscriptsrc.Count )
			{
				context.AddJavascriptSource(StringUtil.RTrim( Form.Jscriptsrc.Item(idxLst)), "?"+"202162820142015");
				idxLst = idxLst+1;
			}
		}

		/// <summary>
		/// In wrapped mode no page scripts are added here.
		/// </summary>
		protected void include_jscripts( )
		{
			if ( ! ( ( nGXWrapped == 1 ) ) )
			{
				context.AddJavascriptSource("messages.spa.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxdec.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("wwfacturacionelectronicamain.js", "?"+"202162820142015");
			}
		}

		protected void init_default_properties( )
		{
			Form.Internalname = "FORM";
		}

		/// <summary>
		/// Called at the start of INITWEB and getresponse, so the caption, background and colour
		/// are reset on each request. It writes to Form, which initialize creates.
		/// </summary>
		public override void initialize_properties( )
		{
			init_default_properties( ) ;
			Form.Headerrawhtml = "";
			Form.Background = "";
			Form.Backcolor = 0xFFFFFF;
			Form.Caption = "WWFacturacion Electronica Main";
		}

		/// <summary>
		/// Output is flushed first. Connections are closed only when this instance created its own
		/// context (IsMain).
		/// </summary>
		public void cleanup( )
		{
			flushBuffer();
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Sets the listed string fields to '' and dates to DateTime.MinValue, and creates Form and
		/// both message lists. webExecute and setparameters run it before any code touches Form.
		/// </summary>
		public override void initialize( )
		{
			wcpOAV7FECabEstadoFactura = "";
			wcpOAV8FEEmiRznSoc = "";
			wcpOAV9FEEstadoEntreEmpresas = "";
			wcpOAV10FEFacturaIDUnico = "";
			wcpOAV11FEFechaAltafin = DateTime.MinValue;
			wcpOAV12FEFechaAltaIni = DateTime.MinValue;
			wcpOAV25FEFechaResumenIni = DateTime.MinValue;
			wcpOAV24FEFechaResumenFin = DateTime.MinValue;
			wcpOAV14FEIDDocSerie = "";
			wcpOAV16FERECDOCRECEP = "";
			wcpOAV17FERecRznSocRecep = "";
			wcpOAV19soloConError = "";
			gxfirstwebparm = "";
			gxfirstwebparm_bkp = "";
			sDynURL = "";
			FormProcess = "";
			GX_FocusControl = "";
			Form = new GXWebForm();
			sPrefix = "";
			sEvt = "";
			EvtGridId = "";
			EvtRowId = "";
			sEvtType = "";
			GXKey = "";
			AV22ExcelFilename = "";
			AV23ErrorMessage = "";
			AV27InformeDGI = "";
			BackMsgLst = new msglist();
			LclMsgLst = new msglist();
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		/// <summary>
		/// The AV fields hold the twenty panel parameters plus the export results. They are the
		/// state shared by execute, INITWEB, setparameters, the hidden fields and the Start event.
		/// </summary>
		private short AV15FEIDDocTipoCFE ;
		private short AV6SucursalCodDgiSuc ;
		private short AV20Ferespuestaconfirmada ;
		private short AV26Llamado ;
		private short wcpOAV15FEIDDocTipoCFE ;
		private short wcpOAV6SucursalCodDgiSuc ;
		private short wcpOAV20Ferespuestaconfirmada ;
		private short wcpOAV26Llamado ;
		/// <summary>
		/// 0 means INITWEB reads parameters from the URL; getresponse sets it to 1.
		/// </summary>
		private short nGotPars ;
		/// <summary>
		/// Set to 1 by INITWEB when an AJAX call fails validation. A non-zero value blocks START8B2
		/// and body rendering.
		/// </summary>
		private short GxWebError ;
		private short initialized ;
		private short gxajaxcallmode ;
		/// <summary>
		/// 1 only inside getresponse. It suppresses form tags, keyboard handlers and page scripts,
		/// and moves header and close-form rendering into WB8B0 and WE8B2.
		/// </summary>
		private short nGXWrapped ;
		private short wbEnd ;
		private short wbStart ;
		/// <summary>
		/// Guards PA8B2 so the cookie and key work happens once per instance.
		/// </summary>
		private short nDonePA ;
		private short gxcookieaux ;
		/// <summary>
		/// Receives the export procedure's last ref result after narrowing from GXt_int1.
		/// </summary>
		private short AV28FEIDDOCIndCobPropia ;
		private int AV13FEIDDocNro ;
		private int wcpOAV13FEIDDocNro ;
		private int idxLst ;
		private long AV5empresaID ;
		private long AV18FECabIdFiltro ;
		private long wcpOAV5empresaID ;
		private long wcpOAV18FECabIdFiltro ;
		/// <summary>
		/// Long temporary matching the export procedure's ref long parameter.
		/// </summary>
		private long GXt_int1 ;
		private string AV7FECabEstadoFactura ;
		private string AV9FEEstadoEntreEmpresas ;
		private string AV19soloConError ;
		private string wcpOAV7FECabEstadoFactura ;
		private string wcpOAV9FEEstadoEntreEmpresas ;
		private string wcpOAV19soloConError ;
		private string gxfirstwebparm ;
		private string gxfirstwebparm_bkp ;
		private string sDynURL ;
		private string FormProcess ;
		private string GX_FocusControl ;
		private string sPrefix ;
		private string sEvt ;
		private string EvtGridId ;
		private string EvtRowId ;
		private string sEvtType ;
		/// <summary>
		/// Session key decrypted from the GX_SESSION_ID cookie in PA8B2, and again on each post in
		/// STRUP8B0.
		/// </summary>
		private string GXKey ;
		private string AV27InformeDGI ;
		private DateTime AV11FEFechaAltafin ;
		private DateTime AV12FEFechaAltaIni ;
		private DateTime AV25FEFechaResumenIni ;
		private DateTime AV24FEFechaResumenFin ;
		private DateTime wcpOAV11FEFechaAltafin ;
		private DateTime wcpOAV12FEFechaAltaIni ;
		private DateTime wcpOAV25FEFechaResumenIni ;
		private DateTime wcpOAV24FEFechaResumenFin ;
		private bool AV21ComprobantesExternos ;
		private bool wcpOAV21ComprobantesExternos ;
		private bool entryPointCalled ;
		/// <summary>
		/// True once WB8B0 has written headers and messages in the current cycle; START8B2 resets
		/// it.
		/// </summary>
		private bool wbLoad ;
		private bool Rfr0gs ;
		private bool wbErr ;
		private bool returnInSub ;
		private String AV8FEEmiRznSoc ;
		private String AV10FEFacturaIDUnico ;
		private String AV14FEIDDocSerie ;
		private String AV16FERECDOCRECEP ;
		private String AV17FERecRznSocRecep ;
		private String wcpOAV8FEEmiRznSoc ;
		private String wcpOAV10FEFacturaIDUnico ;
		private String wcpOAV14FEIDDocSerie ;
		private String wcpOAV16FERECDOCRECEP ;
		private String wcpOAV17FERecRznSocRecep ;
		/// <summary>
		/// Outputs of the export procedure: a file name to redirect to, or the error text shown
		/// when that name is empty.
		/// </summary>
		private String AV22ExcelFilename ;
		private String AV23ErrorMessage ;
		/// <summary>
		/// Created for each non-AJAX request in webExecute; RenderHtmlOpenForm calls its
		/// master_styles when not wrapped.
		/// </summary>
		private GXMasterPage MasterPageObj ;
		private IGxDataStore dsDefault ;
		private long aP0_empresaID ;
		private string aP1_FECabEstadoFactura ;
		private string aP2_FEEmiRznSoc ;
		private string aP3_FEEstadoEntreEmpresas ;
		private string aP4_FEFacturaIDUnico ;
		private DateTime aP5_FEFechaAltafin ;
		private DateTime aP6_FEFechaAltaIni ;
		private DateTime aP7_FEFechaResumenIni ;
		private DateTime aP8_FEFechaResumenFin ;
		private int aP9_FEIDDocNro ;
		private string aP10_FEIDDocSerie ;
		private short aP11_FEIDDocTipoCFE ;
		private string aP12_FERECDOCRECEP ;
		private string aP13_FERecRznSocRecep ;
		private short aP14_SucursalCodDgiSuc ;
		private long aP15_FECabIdFiltro ;
		private string aP16_soloConError ;
		private short aP17_Ferespuestaconfirmada ;
		private bool aP18_ComprobantesExternos ;
		private short aP19_Llamado ;
		/// <summary>
		/// getresponse keeps the context's list in BackMsgLst while LclMsgLst collects this panel's
		/// messages, then puts the original back.
		/// </summary>
		private msglist BackMsgLst ;
		private msglist LclMsgLst ;
		private GXWebForm Form ;
	}

}
