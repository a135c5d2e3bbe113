/*
 * End-to-end tests of the wwfacturacionelectronicamain panel. Site lives in an application domain
 * that ApplicationHost creates over the site's folder; there it serves requests, runs SQL on the
 * Default connection, and renders the panel for another object. PageTests resets the FECab rows of
 * companies 901 and 902 before each test, then checks the exports asked for with llamado 1, the
 * filters, the post back, parsing, ajax and component output.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.Script.Serialization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Programs;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Npgsql;
using Xunit;

/* The site of the tests: this folder, with its web.config and bin, hosted by ASP.NET in a domain of its own, that
   runs the requests and the calls of another object. */
public class Site : MarshalByRefObject
{
	/* A request as the host hands it over: a GET, or a POST of a form, marked as ajax or not. */
	class Request : SimpleWorkerRequest
	{
		/// <summary>
		/// Null makes the request a GET; otherwise it is the url-encoded form body of a POST.
		/// </summary>
		string body;
		bool ajax;

		public Request( string query, string body, bool ajax, TextWriter output ) : base( "wwfacturacionelectronicamain.aspx", query, output)
		{
			this.body = body;
			this.ajax = ajax;
		}

		public override string GetHttpVerbName( ) { return body == null ? "GET" : "POST"; }
		/// <summary>
		/// Only a POST reports these headers: a form content type, and a length in UTF-8 bytes, so
		/// "é" counts as 2.
		/// </summary>
		public override string GetKnownRequestHeader( int index ) { return body == null ? null : index == HeaderContentType ? "application/x-www-form-urlencoded" : index == HeaderContentLength ? "" + Encoding.UTF8.GetByteCount( body) : null; }
		/// <summary>
		/// The ajax header is given both by name and in the list of unknown headers, so it is found
		/// whichever way the request looks it up.
		/// </summary>
		public override string GetUnknownRequestHeader( string name ) { return ajax && name == GxContext.AjaxRequestHeader ? "1" : null; }
		public override string[][] GetUnknownRequestHeaders( ) { return ajax ? new[] { new[] { GxContext.AjaxRequestHeader, "1" } } : new string[0][]; }
		public override byte[] GetPreloadedEntityBody( ) { return body == null ? null : Encoding.UTF8.GetBytes( body); }
	}

	/// <summary>
	/// A null lease never expires, so the static reference the tests hold on this remoted object
	/// stays valid for the whole run.
	/// </summary>
	public override object InitializeLifetimeService( )
	{
		return null;
	}

	/* The status, the redirect location, the content type and the body of the answer. */
	public string[] Run( string query, string body, bool ajax )
	{
		StringWriter output = new StringWriter();
		HttpContext http = new HttpContext( new Request( query, body, ajax, output));
		// The current context is set only while the panel runs, so the next Run does not inherit
		// it.
		HttpContext.Current = http;
		new wwfacturacionelectronicamain().ProcessRequest( http);
		HttpContext.Current = null;
		return new[] { "" + http.Response.StatusCode, http.Response.RedirectLocation, http.Response.ContentType, output.ToString() };
	}

	public void Sql( string sql )
	{
		// This runs in the site's domain, so Default comes from the site's web.config.
		using ( NpgsqlConnection db = new NpgsqlConnection( ConfigurationManager.ConnectionStrings["Default"].ConnectionString) )
		{
			db.Open();
			new NpgsqlCommand( sql, db).ExecuteNonQuery();
		}
	}

	/* Another object's page, with its own context and response: the panel as a component given parms, then called by execute. */
	public string[] Call( object[] parms )
	{
		StringWriter writer = new StringWriter();
		GxContext caller = new GxContext();
		// The caller gets its data stores and a response of its own that writes into writer;
		// setparameters then getresponse render the panel as a component into it.
		DataStoreUtil.LoadDataStores( caller);
		caller.HttpContext = new HttpContext( new HttpRequest( "", "http://localhost/caller.aspx", ""), new HttpResponse( writer));
		wwfacturacionelectronicamain panel = new wwfacturacionelectronicamain( caller);
		panel.setparameters( parms);
		panel.getresponse( "");
		string component = writer.ToString();
		// execute takes every parameter by ref, so each needs a variable: company 7, the rest
		// empty or zero.
		long empresaID = 7, FECabIdFiltro = 0;
		string FECabEstadoFactura = "", FEEmiRznSoc = "", FEEstadoEntreEmpresas = "", FEFacturaIDUnico = "", FEIDDocSerie = "", FERECDOCRECEP = "", FERecRznSocRecep = "", soloConError = "";
		DateTime FEFechaAltafin = DateTime.MinValue, FEFechaAltaIni = FEFechaAltafin, FEFechaResumenIni = FEFechaAltafin, FEFechaResumenFin = FEFechaAltafin;
		int FEIDDocNro = 0;
		short FEIDDocTipoCFE = 0, SucursalCodDgiSuc = 0, Ferespuestaconfirmada = 0, Llamado = 0;
		bool ComprobantesExternos = false;
		new wwfacturacionelectronicamain( caller).execute( ref empresaID, ref FECabEstadoFactura, ref FEEmiRznSoc, ref FEEstadoEntreEmpresas, ref FEFacturaIDUnico, ref FEFechaAltafin, ref FEFechaAltaIni, ref FEFechaResumenIni, ref FEFechaResumenFin, ref FEIDDocNro, ref FEIDDocSerie, ref FEIDDocTipoCFE, ref FERECDOCRECEP, ref FERecRznSocRecep, ref SucursalCodDgiSuc, ref FECabIdFiltro, ref soloConError, ref Ferespuestaconfirmada, ref ComprobantesExternos, ref Llamado);
		// execute writes after the component into the same writer, so cutting off the component's
		// length leaves only execute's output.
		return new[] { component, writer.ToString().Substring( component.Length) };
	}
}

/* Companies 901 and 902 are the tests' own. */
public class PageTests
{
	/// <summary>
	/// BaseDirectory ends in a slash; trimming it lets GetDirectoryName give the parent of the
	/// test's bin folder, which is the site's folder.
	/// </summary>
	static readonly string folder = Path.GetDirectoryName( AppDomain.CurrentDomain.BaseDirectory.TrimEnd( '/'));
	static readonly Site site = (Site)ApplicationHost.CreateApplicationHost( typeof( Site), "/", folder);

	static string[] Run( string query, string body = null, bool ajax = false )
	{
		return site.Run( query, body, ajax);
	}

	/// <summary>
	/// Builds the 20 parameters in execute's order: company 901, zeros in the numeric slots, false
	/// for the flag. Entries "index=value" separated by ';' override them, and llamado goes to
	/// index 19. For example Parms("2=Bru", 1) gives "901,,Bru,,,,,,,0,,0,,,0,0,,0,false,1". Values
	/// are joined without URL encoding, so they must not hold commas.
	/// </summary>
	static string Parms( string filters, int llamado )
	{
		string[] parms = "901,,,,,,,,,0,,0,,,0,0,,0,false,0".Split( ',');
		foreach ( string item in filters.Split( new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) )
		{
			parms[int.Parse( item.Split( '=')[0])] = item.Split( '=')[1];
		}
		parms[19] = "" + llamado;
		return string.Join( ",", parms);
	}

	/// <summary>
	/// Maps each hidden input whose name starts with v to its HTML-decoded value; the pattern
	/// expects exactly this attribute order, and a repeated name would make ToDictionary throw.
	/// </summary>
	static Dictionary<string, string> Hidden( string html )
	{
		return Regex.Matches( html, "<input type=\"hidden\" name=\"(v\\w+)\" id=\"\\w+\" value=\"([^\"]*)\">").Cast<Match>().ToDictionary( m => m.Groups[1].Value, m => HttpUtility.HtmlDecode( m.Groups[2].Value));
	}

	static ISheet Export( string query )
	{
		string[] answer = Run( query);
		// The redirect is a rooted path under the site, which is why it is appended to folder.
		Assert.Equal( "302", answer[0]);
		Assert.Matches( "^/PublicTempStorage/[^/]+\\.xlsx$", answer[1]);
		using ( FileStream file = File.OpenRead( folder + answer[1]) )
		{
			return new XSSFWorkbook( file).GetSheetAt( 0);
		}
	}

	static string Ids( ISheet sheet )
	{
		// Row 0 is the header, so data rows run from 1 to LastRowNum; a sheet with only the header
		// gives "".
		return string.Join( ",", Enumerable.Range( 1, sheet.LastRowNum).Select( r => sheet.GetRow( r).GetCell( 0).NumericCellValue));
	}

	public PageTests( )
	{
		// xUnit builds a new instance for each test, so every test starts from these four rows.
		// 9012 is inserted before 9011, so the expected order 9011,9012 is not insertion order.
		// 9013 is external and 9021 belongs to company 902; neither is in a default export.
		site.Sql( @"DELETE FROM FECab WHERE EmpresaID IN (901, 902);
				INSERT INTO FECab (FECabId, EmpresaID, SucursalCodDgiSuc, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FEIDDocIndCobPropia, FEFechaAlta, FEFechaResumen, FEEmiRznSoc, FERecDocRecep, FERecRznSocRecep, FECabEstadoFactura, FEEstadoEntreEmpresas, FEFacturaIDUnico, FERespuestaConfirmada, FEComprobanteExterno, FECabMsgError) VALUES
				(9012, 901, 2, 111, 'B', 11, 1, '2026-02-10', '2026-02-11', 'Bruno SRL', '2200', 'Ypsilon', 'RECHAZADA', 'ACEPTADO', 'U2', 1, false, 'Firma inválida'),
				(9011, 901, 1, 101, 'A', 10, 0, '2026-01-10', NULL, 'Ana S.A.', '2100', 'Zeta SA', 'EMITIDA', 'PENDIENTE', 'U1', 0, false, ''),
				(9013, 901, 1, 101, 'A', 12, 0, '2026-01-10', NULL, 'Ana S.A.', '2100', 'Zeta SA', 'EMITIDA', 'PENDIENTE', 'U3', 0, true, ''),
				(9021, 902, 1, 101, 'A', 10, 0, '2026-01-10', NULL, 'Ana S.A.', '2100', 'Zeta SA', 'EMITIDA', 'PENDIENTE', 'U1', 0, false, '')");
	}

	[Fact]
	public void ExportSendsTheBrowserToTheCompanysInvoices( )
	{
		// Row 1 is 9011 and row 2 is 9012. 9011's null FEFechaResumen reads as the empty date and
		// leaves column 6 blank.
		ISheet sheet = Export( Parms( "", 1));
		Assert.Equal( "Id", sheet.GetRow( 0).GetCell( 0).StringCellValue);
		Assert.Equal( "Error", sheet.GetRow( 0).GetCell( 15).StringCellValue);
		Assert.True( sheet.GetRow( 0).GetCell( 15).CellStyle.GetFont( sheet.Workbook).IsBold);
		Assert.Equal( "9011,9012", Ids( sheet));
		IRow row = sheet.GetRow( 2);
		Assert.Equal( 11, row.GetCell( 4).NumericCellValue);
		Assert.True( DateUtil.IsCellDateFormatted( row.GetCell( 5)));
		Assert.Equal( new DateTime( 2026, 2, 11), row.GetCell( 6).DateCellValue);
		Assert.Equal( "RECHAZADA", row.GetCell( 10).StringCellValue);
		Assert.Equal( "Firma inválida", row.GetCell( 15).StringCellValue);
		Assert.Equal( CellType.Blank, sheet.GetRow( 1).GetCell( 6).CellType);
	}

	/// <summary>
	/// Each case sets parameters by index, as in Parms. "Bru" matches 'Bruno SRL' but "runo" does
	/// not, so the emisor filter matches from the start. 9012, added on 2026-02-10, passes both
	/// 5=20260210 and 6=20260210, so both alta bounds are inclusive. 7=20260101 drops 9011, whose
	/// resumen date is null. 18=true gives only the external 9013.
	/// </summary>
	[Theory]
	[InlineData( "1=RECHAZADA", "9012")]
	[InlineData( "2=Bru", "9012")]
	[InlineData( "2=runo", "")]
	[InlineData( "3=PENDIENTE", "9011")]
	[InlineData( "4=U2", "9012")]
	[InlineData( "5=20260210", "9011,9012")]
	[InlineData( "5=20260209", "9011")]
	[InlineData( "6=20260210", "9012")]
	[InlineData( "7=20260101", "9012")]
	[InlineData( "8=20260211", "9012")]
	[InlineData( "7=20260212", "")]
	[InlineData( "9=11", "9012")]
	[InlineData( "10=A", "9011")]
	[InlineData( "11=111", "9012")]
	[InlineData( "12=2100", "9011")]
	[InlineData( "13=Ze", "9011")]
	[InlineData( "14=2", "9012")]
	[InlineData( "15=9011", "9011")]
	[InlineData( "16=S", "9012")]
	[InlineData( "17=1", "9012")]
	[InlineData( "18=true", "9013")]
	[InlineData( "1=EMITIDA;9=11", "")]
	public void EachFilterThatIsSetNarrowsTheExport( string filters, string ids )
	{
		Assert.Equal( ids, Ids( Export( Parms( filters, 1))));
	}

	[Fact]
	public void ExportThatCannotBeSavedShowsTheErrorInstead( )
	{
		// A file named PublicTempStorage takes the folder's place, so creating the export's folder
		// there fails.
		string storage = Path.Combine( folder, "PublicTempStorage");
		if ( Directory.Exists( storage) )
		{
			Directory.Delete( storage, true);
		}
		File.WriteAllText( storage, "");
		try
		{
			string[] answer = Run( Parms( "", 1));
			// The failure is shown on the page, with a message naming the folder, instead of a
			// redirect.
			Assert.Equal( "200", answer[0]);
			Assert.Matches( "<div id=\"gxErrorViewer\" class=\"ErrorViewer\"><span class=\"gx-error-message\">[^<]*PublicTempStorage[^<]+</span>", answer[3]);
		}
		finally
		{
			File.Delete( storage);
		}
	}

	[Fact]
	public void PageKeepsItsParametersAcrossThePostBack( )
	{
		// The emisor's comma arrives as %2c and its space as +, so it stays inside one parameter.
		// Dates are yyyymmdd and come back as dd/mm/yyyy.
		string query = "5,EMITIDA,Ana%2c+S.A.,,,20260131,20260101,,,7,A,101,,,0,0,S,1,true,0";
		string[] answer = Run( query);
		Assert.Equal( "200", answer[0]);
		Assert.Contains( "<title>WWFacturacion Electronica Main</title>", answer[3]);
		Assert.Contains( "action=\"wwfacturacionelectronicamain.aspx?" + query + "\"", answer[3]);
		Dictionary<string, string> fields = Hidden( answer[3]);
		Assert.Equal( "5", fields["vEMPRESAID"]);
		Assert.Equal( "Ana, S.A.", fields["vFEEMIRZNSOC"]);
		Assert.Equal( "31/01/2026", fields["vFEFECHAALTAFIN"]);
		Assert.Equal( "", fields["vFEFECHARESUMENINI"]);
		Assert.Equal( "true", fields["vCOMPROBANTESEXTERNOS"]);
		Assert.Equal( 20, fields.Count);

		// Posting the ESTART. event with every hidden field echoed back must render the same
		// action and the same values.
		answer = Run( query, "_EventName=ESTART.&" + string.Join( "&", fields.Select( f => f.Key + "=" + HttpUtility.UrlEncode( f.Value))));
		Assert.Equal( "200", answer[0]);
		Assert.Contains( "action=\"wwfacturacionelectronicamain.aspx?" + query + "\"", answer[3]);
		Assert.Equal( fields, Hidden( answer[3]));
	}

	[Fact]
	public void ParametersThatDoNotParseArriveEmpty( )
	{
		// "x5", "siete" and an empty flag are not numbers or booleans, and "31/01/2026" is not
		// yyyymmdd, so each arrives as its type's empty value.
		Dictionary<string, string> fields = Hidden( Run( "x5,,,,,31/01/2026,,,,siete,,,,,,,,,,0")[3]);
		Assert.Equal( "0", fields["vEMPRESAID"]);
		Assert.Equal( "", fields["vFEFECHAALTAFIN"]);
		Assert.Equal( "0", fields["vFEIDDOCNRO"]);
		Assert.Equal( "false", fields["vCOMPROBANTESEXTERNOS"]);
	}

	[Fact]
	public void AjaxRequestIsAnsweredWithJson( )
	{
		// With llamado 0, an ajax call answers with the panel's values, keyed by AV names and
		// carried as strings.
		string[] answer = Run( Parms( "2=Ana", 0), null, true);
		Assert.Equal( "application/json", answer[2]);
		var values = (Dictionary<string, object>)new JavaScriptSerializer().Deserialize<Dictionary<string, object>>( answer[3])["gxValues"];
		Assert.Equal( "901", values["AV5empresaID"]);
		Assert.Equal( "Ana", values["AV8FEEmiRznSoc"]);

		// With llamado 1, the ajax answer holds only a redirect command, to a path without the
		// leading slash, instead of a 302.
		Assert.Matches( "^\\{\"gxCommands\":\\{\"redirect\":\"PublicTempStorage/[^/\"]+\\.xlsx\"\\}\\}$", Run( Parms( "", 1), null, true)[3]);
	}

	[Fact]
	public void AnotherObjectRendersThePageIntoItsOwnResponse( )
	{
		string[] output = site.Call( new object[] { 7L, "EMITIDA", "Ana", "", "", new DateTime( 2026, 1, 31), DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, 0, "", (short)0, "", "", (short)0, 0L, "", (short)0, false, (short)0 });
		Assert.DoesNotContain( "<html>", output[0]);
		Assert.DoesNotContain( "<form", output[0]);
		Dictionary<string, string> fields = Hidden( output[0]);
		Assert.Equal( "7", fields["vEMPRESAID"]);
		Assert.Equal( "31/01/2026", fields["vFEFECHAALTAFIN"]);
		Assert.Contains( "<title>WWFacturacion Electronica Main</title>", output[1]);
		Assert.Contains( "</html>", output[1]);
	}
}
