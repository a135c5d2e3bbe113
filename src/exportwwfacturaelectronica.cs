/*
 * Exports to a new .xlsx file the electronic-invoice header rows of one company, read from the
 * FECab table and filtered by the optional criteria passed to execute. execute copies its
 * arguments into fields, initialize sets up the row buffers and the data-store provider, and
 * executePrivate writes a bold 16-column header, runs cursor 0 and writes one row per record in
 * FECabId order. exportwwfacturaelectronica__default builds that cursor's SQL at run time: an
 * empty, zero or DateTime.MinValue filter adds no condition, and its parameter is flagged so it is
 * not bound. The caller gets back the file path, or an empty path and the spreadsheet's error
 * text.
 */
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Application;
using GeneXus.Office;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;

namespace GeneXus.Programs
{
	public class exportwwfacturaelectronica : GXProcedure
	{
		/// <summary>
		/// Used when the procedure runs as the main program: it makes its own context, loads the
		/// configured data stores into it, and (through IsMain) closes those connections again in
		/// cleanup.
		/// </summary>
		public exportwwfacturaelectronica( )
		{
			context = new GxContext(  );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Used when called from another object: it shares the caller's context and connections,
		/// and IsMain false keeps cleanup from closing them.
		/// </summary>
		public exportwwfacturaelectronica( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// The filter arguments are ref, but executePrivate never assigns the fields they are
		/// copied into, so they come back unchanged. Only aP19 and aP20 carry results: the workbook
		/// path, or "" with the error text when saving fails.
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
		                     out String aP19_ExcelFilename ,
		                     out String aP20_ErrorMessage ,
		                     String aP21_InformeDGI ,
		                     ref long aP22_FEIDDOCIndCobPropia )
		{
			// The fields must be set before executePrivate, which reads them both to build the
			// WHERE clause and to bind its parameters.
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
			this.AV22ExcelFilename = "" ;
			this.AV23ErrorMessage = "" ;
			this.AV27InformeDGI = aP21_InformeDGI;
			this.AV28FEIDDOCIndCobPropia = aP22_FEIDDOCIndCobPropia;
			initialize();
			executePrivate();
			// Copies the fields back into the ref arguments after the run.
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
			aP19_ExcelFilename=this.AV22ExcelFilename;
			aP20_ErrorMessage=this.AV23ErrorMessage;
			aP22_FEIDDOCIndCobPropia=this.AV28FEIDDOCIndCobPropia;
		}

		void executePrivate( )
		{
			/* GeneXus formulas */
			/* Output device settings */
			AV31Guid = Guid.NewGuid( );
			// A fresh GUID in the name keeps two exports, including concurrent ones, from writing
			// to the same file, e.g. PublicTempStorage/FacturacionElectronica followed by the
			// 36-character GUID text and .xlsx.
			AV22ExcelFilename = "PublicTempStorage/FacturacionElectronica" + AV31Guid.ToString() + ".xlsx";
			AV29ExcelDocument.Open(AV22ExcelFilename);
			AV29ExcelDocument.get_Cells(1, 1).Text = "Id";
			AV29ExcelDocument.get_Cells(1, 2).Text = "Sucursal";
			AV29ExcelDocument.get_Cells(1, 3).Text = "Tipo CFE";
			AV29ExcelDocument.get_Cells(1, 4).Text = "Serie";
			AV29ExcelDocument.get_Cells(1, 5).Text = "Número";
			AV29ExcelDocument.get_Cells(1, 6).Text = "Fecha alta";
			AV29ExcelDocument.get_Cells(1, 7).Text = "Fecha resumen";
			AV29ExcelDocument.get_Cells(1, 8).Text = "Emisor";
			AV29ExcelDocument.get_Cells(1, 9).Text = "Documento receptor";
			AV29ExcelDocument.get_Cells(1, 10).Text = "Receptor";
			AV29ExcelDocument.get_Cells(1, 11).Text = "Estado";
			AV29ExcelDocument.get_Cells(1, 12).Text = "Estado entre empresas";
			AV29ExcelDocument.get_Cells(1, 13).Text = "ID único";
			AV29ExcelDocument.get_Cells(1, 14).Text = "Respuesta confirmada";
			AV29ExcelDocument.get_Cells(1, 15).Text = "Cobranza propia";
			AV29ExcelDocument.get_Cells(1, 16).Text = "Error";
			// The bold loop runs over columns 1 to 16 and must match the header written above and
			// the 16 cells written per data row; a new column needs all three changed.
			AV32Column = 1;
			while ( AV32Column <= 16 )
			{
				AV29ExcelDocument.get_Cells(1, AV32Column).Bold = 1;
				AV32Column = (short)(AV32Column+1);
			}
			// Row 1 holds the headers, so data starts at row 2 and each record takes the next row.
			AV30CellRow = 2;
			// Trailing spaces are cut before the wildcard so the LIKE condition matches names that
			// start with the typed text, e.g. "ACME  " becomes "ACME%". These two patterns, not
			// the raw fields, are what the cursor binds; the raw fields only decide whether the
			// condition is added.
			lV8FEEmiRznSoc = StringUtil.RTrim( AV8FEEmiRznSoc) + "%";
			lV17FERecRznSocRecep = StringUtil.RTrim( AV17FERecRznSocRecep) + "%";
			// dynParam hands these 18 values to getDynamicStatement in the exact order
			// conditional_P008C2 expects. The execute call then binds 19 values in the order of
			// prmP008C2: company and external flag first, then the filters, with the two LIKE
			// patterns in place of the raw names. Reordering either array breaks the match with
			// the helper class.
			pr_default.dynParam(0, new Object[]{ AV7FECabEstadoFactura , AV9FEEstadoEntreEmpresas , AV10FEFacturaIDUnico , AV13FEIDDocNro , AV14FEIDDocSerie , AV15FEIDDocTipoCFE , AV16FERECDOCRECEP , AV6SucursalCodDgiSuc , AV18FECabIdFiltro , AV20Ferespuestaconfirmada , AV28FEIDDOCIndCobPropia , AV8FEEmiRznSoc , AV17FERecRznSocRecep , AV12FEFechaAltaIni , AV11FEFechaAltafin , AV25FEFechaResumenIni , AV24FEFechaResumenFin , AV19soloConError });
			/* Using cursor P008C2 */
			pr_default.execute(0, new Object[] {AV5empresaID, AV21ComprobantesExternos, AV7FECabEstadoFactura, AV9FEEstadoEntreEmpresas, AV10FEFacturaIDUnico, AV13FEIDDocNro, AV14FEIDDocSerie, AV15FEIDDocTipoCFE, AV16FERECDOCRECEP, AV6SucursalCodDgiSuc, AV18FECabIdFiltro, AV20Ferespuestaconfirmada, AV28FEIDDOCIndCobPropia, lV8FEEmiRznSoc, lV17FERecRznSocRecep, AV12FEFechaAltaIni, AV11FEFechaAltafin, AV25FEFechaResumenIni, AV24FEFechaResumenFin});
			// Rows are read one at a time until the cursor status is 101, which the loop treats as
			// the end of the results; with no matching rows only the header row is written.
			while ( (pr_default.getStatus(0) != 101) )
			{
				// Each readNext refills element 0 of the one-element P008C2 buffers through
				// getResults, so the values are copied out before the next read overwrites them.
				A1FECabId = P008C2_A1FECabId[0];
				A2SucursalCodDgiSuc = P008C2_A2SucursalCodDgiSuc[0];
				A3FEIDDocTipoCFE = P008C2_A3FEIDDocTipoCFE[0];
				A4FEIDDocSerie = P008C2_A4FEIDDocSerie[0];
				A5FEIDDocNro = P008C2_A5FEIDDocNro[0];
				A6FEFechaAlta = P008C2_A6FEFechaAlta[0];
				A7FEFechaResumen = P008C2_A7FEFechaResumen[0];
				A8FEEmiRznSoc = P008C2_A8FEEmiRznSoc[0];
				A9FERecDocRecep = P008C2_A9FERecDocRecep[0];
				A10FERecRznSocRecep = P008C2_A10FERecRznSocRecep[0];
				A11FECabEstadoFactura = P008C2_A11FECabEstadoFactura[0];
				A12FEEstadoEntreEmpresas = P008C2_A12FEEstadoEntreEmpresas[0];
				A13FEFacturaIDUnico = P008C2_A13FEFacturaIDUnico[0];
				A14FERespuestaConfirmada = P008C2_A14FERespuestaConfirmada[0];
				A15FEIDDocIndCobPropia = P008C2_A15FEIDDocIndCobPropia[0];
				A16FECabMsgError = P008C2_A16FECabMsgError[0];
				AV29ExcelDocument.get_Cells(AV30CellRow, 1).Number = A1FECabId;
				AV29ExcelDocument.get_Cells(AV30CellRow, 2).Number = A2SucursalCodDgiSuc;
				AV29ExcelDocument.get_Cells(AV30CellRow, 3).Number = A3FEIDDocTipoCFE;
				// Text values are written with trailing spaces cut, so padded fixed-length data
				// does not carry blanks into the sheet.
				AV29ExcelDocument.get_Cells(AV30CellRow, 4).Text = StringUtil.RTrim( A4FEIDDocSerie);
				AV29ExcelDocument.get_Cells(AV30CellRow, 5).Number = A5FEIDDocNro;
				// Dates go into Date cells, not text, so the spreadsheet keeps them as dates.
				AV29ExcelDocument.get_Cells(AV30CellRow, 6).Date = A6FEFechaAlta;
				AV29ExcelDocument.get_Cells(AV30CellRow, 7).Date = A7FEFechaResumen;
				AV29ExcelDocument.get_Cells(AV30CellRow, 8).Text = StringUtil.RTrim( A8FEEmiRznSoc);
				AV29ExcelDocument.get_Cells(AV30CellRow, 9).Text = StringUtil.RTrim( A9FERecDocRecep);
				AV29ExcelDocument.get_Cells(AV30CellRow, 10).Text = StringUtil.RTrim( A10FERecRznSocRecep);
				AV29ExcelDocument.get_Cells(AV30CellRow, 11).Text = StringUtil.RTrim( A11FECabEstadoFactura);
				AV29ExcelDocument.get_Cells(AV30CellRow, 12).Text = StringUtil.RTrim( A12FEEstadoEntreEmpresas);
				AV29ExcelDocument.get_Cells(AV30CellRow, 13).Text = StringUtil.RTrim( A13FEFacturaIDUnico);
				AV29ExcelDocument.get_Cells(AV30CellRow, 14).Number = A14FERespuestaConfirmada;
				AV29ExcelDocument.get_Cells(AV30CellRow, 15).Number = A15FEIDDocIndCobPropia;
				AV29ExcelDocument.get_Cells(AV30CellRow, 16).Text = StringUtil.RTrim( A16FECabMsgError);
				// The row counter grows after each record, so row n + 1 holds the n-th record in
				// FECabId order.
				AV30CellRow = AV30CellRow+1;
				pr_default.readNext(0);
			}
			// The cursor is closed before the workbook is saved, so the database resources are
			// released even when the save fails.
			pr_default.close(0);
			AV29ExcelDocument.Save();
			// Only the error code after Save is checked; a non-zero code empties the returned path
			// so the caller does not offer a file that was not written, and passes back the
			// document's error text.
			if ( AV29ExcelDocument.ErrCode != 0 )
			{
				AV22ExcelFilename = "";
				AV23ErrorMessage = AV29ExcelDocument.ErrDescription;
			}
			// The document is closed whether or not the save succeeded.
			AV29ExcelDocument.Close();
			this.cleanup();
		}

		/// <summary>
		/// The data-store connections are closed only when this procedure created its own context
		/// (the parameterless constructor).
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Runs from execute on every call, before executePrivate, so each run starts with a new
		/// Excel document and new buffers.
		/// </summary>
		public override void initialize( )
		{
			AV31Guid = Guid.Empty;
			AV29ExcelDocument = new ExcelDocumentI();
			lV8FEEmiRznSoc = "" ;
			lV17FERecRznSocRecep = "" ;
			// These one-element arrays are the receive buffers: getResults writes row values into
			// buf[i][0] in this order. The provider's Object[] must list them in the same order as
			// the buffer indexes used in getResults.
			P008C2_A1FECabId = new long [1] ;
			P008C2_A2SucursalCodDgiSuc = new short [1] ;
			P008C2_A3FEIDDocTipoCFE = new short [1] ;
			P008C2_A4FEIDDocSerie = new String [1] ;
			P008C2_A5FEIDDocNro = new int [1] ;
			P008C2_A6FEFechaAlta = new DateTime [1] ;
			P008C2_A7FEFechaResumen = new DateTime [1] ;
			P008C2_A8FEEmiRznSoc = new String [1] ;
			P008C2_A9FERecDocRecep = new String [1] ;
			P008C2_A10FERecRznSocRecep = new String [1] ;
			P008C2_A11FECabEstadoFactura = new String [1] ;
			P008C2_A12FEEstadoEntreEmpresas = new String [1] ;
			P008C2_A13FEFacturaIDUnico = new String [1] ;
			P008C2_A14FERespuestaConfirmada = new short [1] ;
			P008C2_A15FEIDDocIndCobPropia = new short [1] ;
			P008C2_A16FECabMsgError = new String [1] ;
			A4FEIDDocSerie = "" ;
			A6FEFechaAlta = DateTime.MinValue ;
			A7FEFechaResumen = DateTime.MinValue ;
			A8FEEmiRznSoc = "" ;
			A9FERecDocRecep = "" ;
			A10FERecRznSocRecep = "" ;
			A11FECabEstadoFactura = "" ;
			A12FEEstadoEntreEmpresas = "" ;
			A13FEFacturaIDUnico = "" ;
			A16FECabMsgError = "" ;
			// The helper instance supplies the SQL text and parameter definitions for cursor 0,
			// and the nested array registers the buffers for that cursor.
			pr_default = new DataStoreProvider(context, new GeneXus.Programs.exportwwfacturaelectronica__default(),
				new Object[][] {
				    new Object[] {
				       P008C2_A1FECabId, P008C2_A2SucursalCodDgiSuc, P008C2_A3FEIDDocTipoCFE, P008C2_A4FEIDDocSerie, P008C2_A5FEIDDocNro, P008C2_A6FEFechaAlta, P008C2_A7FEFechaResumen, P008C2_A8FEEmiRznSoc, P008C2_A9FERecDocRecep, P008C2_A10FERecRznSocRecep, P008C2_A11FECabEstadoFactura, P008C2_A12FEEstadoEntreEmpresas, P008C2_A13FEFacturaIDUnico, P008C2_A14FERespuestaConfirmada, P008C2_A15FEIDDocIndCobPropia, P008C2_A16FECabMsgError
				    }
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private short AV15FEIDDocTipoCFE ;
		private short AV6SucursalCodDgiSuc ;
		private short AV20Ferespuestaconfirmada ;
		private short AV32Column ;
		private int AV13FEIDDocNro ;
		private int AV30CellRow ;
		private long AV5empresaID ;
		private long AV18FECabIdFiltro ;
		private long AV28FEIDDOCIndCobPropia ;
		private string AV7FECabEstadoFactura ;
		private string AV9FEEstadoEntreEmpresas ;
		private string AV19soloConError ;
		private DateTime AV11FEFechaAltafin ;
		private DateTime AV12FEFechaAltaIni ;
		private DateTime AV25FEFechaResumenIni ;
		private DateTime AV24FEFechaResumenFin ;
		private bool AV21ComprobantesExternos ;
		private String AV8FEEmiRznSoc ;
		private String AV10FEFacturaIDUnico ;
		private String AV14FEIDDocSerie ;
		private String AV16FERECDOCRECEP ;
		private String AV17FERecRznSocRecep ;
		private String AV22ExcelFilename ;
		private String AV23ErrorMessage ;
		private String AV27InformeDGI ;
		private String lV8FEEmiRznSoc ;
		private String lV17FERecRznSocRecep ;
		private Guid AV31Guid ;
		private long A1FECabId ;
		private short A2SucursalCodDgiSuc ;
		private short A3FEIDDocTipoCFE ;
		private String A4FEIDDocSerie ;
		private int A5FEIDDocNro ;
		private DateTime A6FEFechaAlta ;
		private DateTime A7FEFechaResumen ;
		private String A8FEEmiRznSoc ;
		private String A9FERecDocRecep ;
		private String A10FERecRznSocRecep ;
		private String A11FECabEstadoFactura ;
		private String A12FEEstadoEntreEmpresas ;
		private String A13FEFacturaIDUnico ;
		private short A14FERespuestaConfirmada ;
		private short A15FEIDDocIndCobPropia ;
		private String A16FECabMsgError ;
		private long [] P008C2_A1FECabId ;
		private short [] P008C2_A2SucursalCodDgiSuc ;
		private short [] P008C2_A3FEIDDocTipoCFE ;
		private String [] P008C2_A4FEIDDocSerie ;
		private int [] P008C2_A5FEIDDocNro ;
		private DateTime [] P008C2_A6FEFechaAlta ;
		private DateTime [] P008C2_A7FEFechaResumen ;
		private String [] P008C2_A8FEEmiRznSoc ;
		private String [] P008C2_A9FERecDocRecep ;
		private String [] P008C2_A10FERecRznSocRecep ;
		private String [] P008C2_A11FECabEstadoFactura ;
		private String [] P008C2_A12FEEstadoEntreEmpresas ;
		private String [] P008C2_A13FEFacturaIDUnico ;
		private short [] P008C2_A14FERespuestaConfirmada ;
		private short [] P008C2_A15FEIDDocIndCobPropia ;
		private String [] P008C2_A16FECabMsgError ;
		private ExcelDocumentI AV29ExcelDocument ;
		private IDataStoreProvider pr_default ;
	}

	/// <summary>
	/// Supplies the SQL, the parameter definitions and the row reading for the single cursor
	/// (number 0) used by the procedure.
	/// </summary>
	public class exportwwfacturaelectronica__default : IDataStoreHelper
	{
		/// <summary>
		/// Returns a two-element array: the SQL text, and a 19-slot short array in which 1 marks a
		/// parameter that the SQL leaves out, so it is not bound. Slot i matches the i-th entry of
		/// prmP008C2 and the i-th value passed to execute. For example, with only FEIDDocNro 25
		/// set, the WHERE has just the company, external-flag and number conditions, and every slot
		/// is 1 except 0, 1 and 5.
		/// </summary>
		protected Object[] conditional_P008C2( IGxContext context ,
		                                        String AV7FECabEstadoFactura ,
		                                        String AV9FEEstadoEntreEmpresas ,
		                                        String AV10FEFacturaIDUnico ,
		                                        int AV13FEIDDocNro ,
		                                        String AV14FEIDDocSerie ,
		                                        short AV15FEIDDocTipoCFE ,
		                                        String AV16FERECDOCRECEP ,
		                                        short AV6SucursalCodDgiSuc ,
		                                        long AV18FECabIdFiltro ,
		                                        short AV20Ferespuestaconfirmada ,
		                                        long AV28FEIDDOCIndCobPropia ,
		                                        String AV8FEEmiRznSoc ,
		                                        String AV17FERecRznSocRecep ,
		                                        DateTime AV12FEFechaAltaIni ,
		                                        DateTime AV11FEFechaAltafin ,
		                                        DateTime AV25FEFechaResumenIni ,
		                                        DateTime AV24FEFechaResumenFin ,
		                                        String AV19soloConError )
		{
			String sWhereString = "" ;
			String scmdbuf ;
			short[] GXv_int1 ;
			// Slots 0 and 1 (company and external flag) are never set, so those two parameters are
			// always bound and every export is limited to one company and one value of
			// FEComprobanteExterno.
			GXv_int1 = new short [19] ;
			Object[] GXv_Object2 ;
			GXv_Object2 = new Object [2] ;
			scmdbuf = "SELECT FECabId, SucursalCodDgiSuc, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FEFechaAlta, FEFechaResumen, FEEmiRznSoc, FERecDocRecep, FERecRznSocRecep, FECabEstadoFactura, FEEstadoEntreEmpresas, FEFacturaIDUnico, FERespuestaConfirmada, FEIDDocIndCobPropia, FECabMsgError FROM FECab" ;
			// These two conditions are always present, so each optional condition below can start
			// with " and".
			scmdbuf = scmdbuf + " WHERE (EmpresaID = :AV5empresaID) and (FEComprobanteExterno = :AV21ComprobantesExternos)";
			// A string filter that is empty or only spaces adds no condition because RTrim reduces
			// it to "". Its slot is set instead, so the value is not bound.
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim(AV7FECabEstadoFactura))) )
			{
				sWhereString = sWhereString + " and (FECabEstadoFactura = :AV7FECabEstadoFactura)";
			}
			else
			{
				GXv_int1[2] = 1 ;
			}
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim(AV9FEEstadoEntreEmpresas))) )
			{
				sWhereString = sWhereString + " and (FEEstadoEntreEmpresas = :AV9FEEstadoEntreEmpresas)";
			}
			else
			{
				GXv_int1[3] = 1 ;
			}
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim(AV10FEFacturaIDUnico))) )
			{
				sWhereString = sWhereString + " and (FEFacturaIDUnico = :AV10FEFacturaIDUnico)";
			}
			else
			{
				GXv_int1[4] = 1 ;
			}
			// For numeric filters, 0 means no filter; a record with the value 0 cannot be selected
			// this way.
			if ( ! (0==AV13FEIDDocNro) )
			{
				sWhereString = sWhereString + " and (FEIDDocNro = :AV13FEIDDocNro)";
			}
			else
			{
				GXv_int1[5] = 1 ;
			}
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim(AV14FEIDDocSerie))) )
			{
				sWhereString = sWhereString + " and (FEIDDocSerie = :AV14FEIDDocSerie)";
			}
			else
			{
				GXv_int1[6] = 1 ;
			}
			if ( ! (0==AV15FEIDDocTipoCFE) )
			{
				sWhereString = sWhereString + " and (FEIDDocTipoCFE = :AV15FEIDDocTipoCFE)";
			}
			else
			{
				GXv_int1[7] = 1 ;
			}
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim(AV16FERECDOCRECEP))) )
			{
				sWhereString = sWhereString + " and (FERecDocRecep = :AV16FERECDOCRECEP)";
			}
			else
			{
				GXv_int1[8] = 1 ;
			}
			if ( ! (0==AV6SucursalCodDgiSuc) )
			{
				sWhereString = sWhereString + " and (SucursalCodDgiSuc = :AV6SucursalCodDgiSuc)";
			}
			else
			{
				GXv_int1[9] = 1 ;
			}
			if ( ! (0==AV18FECabIdFiltro) )
			{
				sWhereString = sWhereString + " and (FECabId = :AV18FECabIdFiltro)";
			}
			else
			{
				GXv_int1[10] = 1 ;
			}
			if ( ! (0==AV20Ferespuestaconfirmada) )
			{
				sWhereString = sWhereString + " and (FERespuestaConfirmada = :AV20Ferespuestaconfirmada)";
			}
			else
			{
				GXv_int1[11] = 1 ;
			}
			if ( ! (0==AV28FEIDDOCIndCobPropia) )
			{
				sWhereString = sWhereString + " and (FEIDDocIndCobPropia = :AV28FEIDDOCIndCobPropia)";
			}
			else
			{
				GXv_int1[12] = 1 ;
			}
			// The condition is added when the raw name is not blank, but it binds the prefix
			// pattern built in executePrivate.
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim(AV8FEEmiRznSoc))) )
			{
				sWhereString = sWhereString + " and (FEEmiRznSoc like :lV8FEEmiRznSoc)";
			}
			else
			{
				GXv_int1[13] = 1 ;
			}
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim(AV17FERecRznSocRecep))) )
			{
				sWhereString = sWhereString + " and (FERecRznSocRecep like :lV17FERecRznSocRecep)";
			}
			else
			{
				GXv_int1[14] = 1 ;
			}
			// Date bounds are inclusive, and DateTime.MinValue means no bound. Either end of a
			// range can be left open, e.g. only a start date gives all records from that date on.
			if ( ! (DateTime.MinValue==AV12FEFechaAltaIni) )
			{
				sWhereString = sWhereString + " and (FEFechaAlta >= :AV12FEFechaAltaIni)";
			}
			else
			{
				GXv_int1[15] = 1 ;
			}
			if ( ! (DateTime.MinValue==AV11FEFechaAltafin) )
			{
				sWhereString = sWhereString + " and (FEFechaAlta <= :AV11FEFechaAltafin)";
			}
			else
			{
				GXv_int1[16] = 1 ;
			}
			if ( ! (DateTime.MinValue==AV25FEFechaResumenIni) )
			{
				sWhereString = sWhereString + " and (FEFechaResumen >= :AV25FEFechaResumenIni)";
			}
			else
			{
				GXv_int1[17] = 1 ;
			}
			if ( ! (DateTime.MinValue==AV24FEFechaResumenFin) )
			{
				sWhereString = sWhereString + " and (FEFechaResumen <= :AV24FEFechaResumenFin)";
			}
			else
			{
				GXv_int1[18] = 1 ;
			}
			// Adds a condition with no parameter, so it has no slot in GXv_int1. StrCmp ignores
			// trailing spaces, so "S " also matches; any other value, including empty, adds
			// nothing.
			if ( StringUtil.StrCmp(AV19soloConError, "S") == 0 )
			{
				sWhereString = sWhereString + " and (FECabMsgError <> '')";
			}
			scmdbuf = scmdbuf + sWhereString ;
			// The fixed order by FECabId sets the row order of the sheet.
			scmdbuf = scmdbuf + " ORDER BY FECabId" ;
			GXv_Object2[0] = scmdbuf ;
			GXv_Object2[1] = GXv_int1 ;
			return GXv_Object2 ;
		}

		/// <summary>
		/// Routes the dynParam values to the SQL builder; the casts must follow the order of the
		/// dynParam array in executePrivate, or the cast throws.
		/// </summary>
		public Object [] getDynamicStatement( int cursor ,
		                                      IGxContext context ,
		                                      Object [] dynConstraints )
		{
			switch ( cursor )
			{
					case 0 :
						return conditional_P008C2(context,
						(String)dynConstraints[0] ,
						(String)dynConstraints[1] ,
						(String)dynConstraints[2] ,
						(int)dynConstraints[3] ,
						(String)dynConstraints[4] ,
						(short)dynConstraints[5] ,
						(String)dynConstraints[6] ,
						(short)dynConstraints[7] ,
						(long)dynConstraints[8] ,
						(short)dynConstraints[9] ,
						(long)dynConstraints[10] ,
						(String)dynConstraints[11] ,
						(String)dynConstraints[12] ,
						(DateTime)dynConstraints[13] ,
						(DateTime)dynConstraints[14] ,
						(DateTime)dynConstraints[15] ,
						(DateTime)dynConstraints[16] ,
						(String)dynConstraints[17] );
			}
			// Cursor numbers other than 0 give null.
			return null;
		}

		public string getDataStoreName( )
		{
			return "Default";
		}

		public Cursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			 new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// Static, so the parameter definitions are built once, on the first getCursors call, and
		/// shared by every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP008C2 ;
				// The order of these 19 definitions is the order of the values in
				// pr_default.execute and of the slots in GXv_int1. A parameter added here needs
				// matching changes in both places.
				prmP008C2 = new Object[] {
				new Object[] {":AV5empresaID",System.Data.DbType.Int64,18,0},
				new Object[] {":AV21ComprobantesExternos",System.Data.DbType.Boolean,4,0},
				new Object[] {":AV7FECabEstadoFactura",System.Data.DbType.String,20,0},
				new Object[] {":AV9FEEstadoEntreEmpresas",System.Data.DbType.String,20,0},
				new Object[] {":AV10FEFacturaIDUnico",System.Data.DbType.String,40,0},
				new Object[] {":AV13FEIDDocNro",System.Data.DbType.Int32,7,0},
				new Object[] {":AV14FEIDDocSerie",System.Data.DbType.String,2,0},
				new Object[] {":AV15FEIDDocTipoCFE",System.Data.DbType.Int16,3,0},
				new Object[] {":AV16FERECDOCRECEP",System.Data.DbType.String,20,0},
				new Object[] {":AV6SucursalCodDgiSuc",System.Data.DbType.Int16,4,0},
				new Object[] {":AV18FECabIdFiltro",System.Data.DbType.Int64,15,0},
				new Object[] {":AV20Ferespuestaconfirmada",System.Data.DbType.Int16,1,0},
				new Object[] {":AV28FEIDDOCIndCobPropia",System.Data.DbType.Int64,18,0},
				new Object[] {":lV8FEEmiRznSoc",System.Data.DbType.String,150,0},
				new Object[] {":lV17FERecRznSocRecep",System.Data.DbType.String,150,0},
				new Object[] {":AV12FEFechaAltaIni",System.Data.DbType.Date,8,0},
				new Object[] {":AV11FEFechaAltafin",System.Data.DbType.Date,8,0},
				new Object[] {":AV25FEFechaResumenIni",System.Data.DbType.Date,8,0},
				new Object[] {":AV24FEFechaResumenFin",System.Data.DbType.Date,8,0}
				} ;
				def= new CursorDef[] {
				    new CursorDef("P008C2", "scmdbuf", prmP008C2)
				};
			}
		}

		/// <summary>
		/// Reads the current row's columns by 1-based position in the SELECT list and stores column
		/// k in element 0 of buf[k - 1]. It relies on the SELECT order, the buffer order in
		/// initialize and the types used here agreeing.
		/// </summary>
		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
					case 0 :
						((long[]) buf[0])[0] = rslt.getLong(1) ;
						((short[]) buf[1])[0] = rslt.getShort(2) ;
						((short[]) buf[2])[0] = rslt.getShort(3) ;
						((String[]) buf[3])[0] = rslt.getVarchar(4) ;
						((int[]) buf[4])[0] = rslt.getInt(5) ;
						((DateTime[]) buf[5])[0] = rslt.getGXDate(6) ;
						((DateTime[]) buf[6])[0] = rslt.getGXDate(7) ;
						((String[]) buf[7])[0] = rslt.getVarchar(8) ;
						((String[]) buf[8])[0] = rslt.getVarchar(9) ;
						((String[]) buf[9])[0] = rslt.getVarchar(10) ;
						((String[]) buf[10])[0] = rslt.getVarchar(11) ;
						((String[]) buf[11])[0] = rslt.getVarchar(12) ;
						((String[]) buf[12])[0] = rslt.getVarchar(13) ;
						((short[]) buf[13])[0] = rslt.getShort(14) ;
						((short[]) buf[14])[0] = rslt.getShort(15) ;
						((String[]) buf[15])[0] = rslt.getVarchar(16) ;
						return;
			}
		}
	}

}
