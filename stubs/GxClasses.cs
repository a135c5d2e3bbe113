/* Stand-in for the GeneXus runtime (GxClasses): only the members that this application's objects call,
   each doing its work on System.Web. Not GeneXus's code. */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Utils;

namespace GeneXus.Application
{
	public interface IGxContext
	{
		HttpContext HttpContext { get; set; }
		int handle { get; }
		List<IGxDataStore> DataStores { get; }
		HttpAjaxContext httpAjaxContext { get; }
		LocalUtil localUtil { get; }
		GxHttpResponse GX_webresponse { get; }
		msglist GX_msglist { get; set; }
		string wjLoc { get; set; }
		bool OutputEnabled { get; set; }
		bool isWrapped { get; }
		short wjLocDisableFrm { get; set; }
		short nUserReturn { get; set; }
		short wbHandled { get; set; }
		short Gx_err { get; set; }
		short wbGlbDoneStart { get; set; }
		IGxDataStore GetDataStore( string name );
		void CloseConnections( );
		void SetDefaultTheme( string theme );
		string GetTheme( );
		void SetWrapped( bool wrapped );
		bool isAjaxRequest( );
		bool isSmartDevice( );
		string GetRequestMethod( );
		string GetCookie( string name );
		short SetCookie( string name, string value, string path, DateTime expires, string domain, int secure );
		void WriteHtmlText( string text );
		void WriteHtmlTextNl( string text );
		void SendWebValue( string text );
		void skipLines( int lines );
		void CloseHtmlHeader( );
		void AddJavascriptSource( string source, string query );
		string GetBuildNumber( int buildNumber );
		string BuildHTMLColor( int color );
		string convertURL( string url );
		void Redirect( string url );
		string getJSONResponse( );
		void DispatchAjaxCommands( );
	}

	public class GxContext : IGxContext
	{
		/* The request header that marks an ajax request: it is answered with JSON only. */
		public const string AjaxRequestHeader = "GxAjaxRequest";
		static int lastHandle;
		string theme = "";
		bool wrapped;

		public GxContext( ) : this( System.Threading.Interlocked.Increment( ref lastHandle), new List<IGxDataStore>(), HttpContext.Current)
		{
		}

		public GxContext( int handle, List<IGxDataStore> dataStores, HttpContext httpContext )
		{
			this.handle = handle;
			DataStores = dataStores;
			HttpContext = httpContext;
			httpAjaxContext = new HttpAjaxContext();
			localUtil = new LocalUtil();
			GX_webresponse = new GxHttpResponse( this);
			GX_msglist = new msglist();
		}

		public HttpContext HttpContext { get; set; }
		public int handle { get; private set; }
		public List<IGxDataStore> DataStores { get; private set; }
		public HttpAjaxContext httpAjaxContext { get; private set; }
		public LocalUtil localUtil { get; private set; }
		public GxHttpResponse GX_webresponse { get; private set; }
		public msglist GX_msglist { get; set; }
		public short wjLocDisableFrm { get; set; }
		public short nUserReturn { get; set; }
		public short wbHandled { get; set; }
		public short Gx_err { get; set; }
		public short wbGlbDoneStart { get; set; }
		public bool isWrapped { get { return wrapped; } }

		/* Kept with the request, so that every object that serves it (the page and its master page) sees them. */
		public string wjLoc
		{
			get { return (string)HttpContext.Items["GX_wjLoc"] ?? ""; }
			set { HttpContext.Items["GX_wjLoc"] = value; }
		}

		public bool OutputEnabled
		{
			get { return HttpContext.Items["GX_NoOutput"] == null; }
			set { HttpContext.Items["GX_NoOutput"] = value ? null : (object)true; }
		}

		public IGxDataStore GetDataStore( string name )
		{
			return DataStores.FirstOrDefault( ds => ds.Name == name);
		}

		public void CloseConnections( )
		{
			foreach ( IGxDataStore ds in DataStores )
			{
				ds.Close();
			}
		}

		public void SetDefaultTheme( string theme )
		{
			this.theme = theme;
		}

		public string GetTheme( )
		{
			return theme;
		}

		public void SetWrapped( bool wrapped )
		{
			this.wrapped = wrapped;
		}

		public bool isAjaxRequest( )
		{
			return HttpContext.Request.Headers[AjaxRequestHeader] != null;
		}

		public bool isSmartDevice( )
		{
			return HttpContext.Request.Headers["GeneXus-Agent"] == "SmartDevice Application";
		}

		public string GetRequestMethod( )
		{
			return HttpContext.Request.HttpMethod;
		}

		public string GetCookie( string name )
		{
			HttpCookie cookie = HttpContext.Response.Cookies.AllKeys.Contains( name) ? HttpContext.Response.Cookies[name] : HttpContext.Request.Cookies[name];
			return cookie == null ? "" : cookie.Value;
		}

		public short SetCookie( string name, string value, string path, DateTime expires, string domain, int secure )
		{
			HttpCookie cookie = new HttpCookie( name, value) { HttpOnly = true, Secure = secure != 0 };
			if ( path != "" )
			{
				cookie.Path = path;
			}
			if ( domain != "" )
			{
				cookie.Domain = domain;
			}
			if ( expires != DateTime.MinValue )
			{
				cookie.Expires = expires;
			}
			HttpContext.Response.Cookies.Set( cookie);
			return 0;
		}

		public void WriteHtmlText( string text )
		{
			if ( OutputEnabled )
			{
				HttpContext.Response.Write( text);
			}
		}

		public void WriteHtmlTextNl( string text )
		{
			WriteHtmlText( text + "\n");
		}

		public void SendWebValue( string text )
		{
			WriteHtmlText( HttpUtility.HtmlEncode( text));
		}

		public void skipLines( int lines )
		{
			WriteHtmlText( new string( '\n', lines));
		}

		public void CloseHtmlHeader( )
		{
			if ( ! wrapped )
			{
				WriteHtmlTextNl( "</head>");
			}
		}

		public void AddJavascriptSource( string source, string query )
		{
			WriteHtmlTextNl( "<script type=\"text/javascript\" src=\"" + HttpUtility.HtmlAttributeEncode( source + query) + "\"></script>");
		}

		public string GetBuildNumber( int buildNumber )
		{
			return buildNumber.ToString( CultureInfo.InvariantCulture);
		}

		public string BuildHTMLColor( int color )
		{
			return "#" + color.ToString( "X6");
		}

		public string convertURL( string url )
		{
			return url.Replace( '\\', '/');
		}

		public void Redirect( string url )
		{
			if ( isAjaxRequest( ) )
			{
				httpAjaxContext.redirect = url;
			}
			else
			{
				HttpContext.Response.Redirect( url, false);
			}
		}

		public string getJSONResponse( )
		{
			return new JavaScriptSerializer().Serialize( new { gxValues = httpAjaxContext.values, gxMessages = GX_msglist.Items });
		}

		public void DispatchAjaxCommands( )
		{
			if ( httpAjaxContext.redirect != null )
			{
				HttpContext.Response.Write( new JavaScriptSerializer().Serialize( new { gxCommands = new { redirect = httpAjaxContext.redirect } }));
			}
		}
	}

	public class HttpAjaxContext
	{
		public Dictionary<string, string> values = new Dictionary<string, string>();
		public string redirect;

		public void ajax_rsp_assign_attri( string CmpContext, bool IsMasterPage, string attName, string attValue )
		{
			values[CmpContext + attName] = attValue;
		}
	}

	public class GxHttpResponse
	{
		IGxContext context;

		public GxHttpResponse( IGxContext context )
		{
			this.context = context;
		}

		public void AppendHeader( string name, string value )
		{
			context.HttpContext.Response.AppendHeader( name, value);
		}

		public void AddString( string text )
		{
			context.HttpContext.Response.Write( text);
		}
	}

	public class msglist
	{
		public List<string> Items = new List<string>();
		public int DisplayMode;

		public void addItem( string message )
		{
			Items.Add( message);
		}
	}
}

namespace GeneXus.Data
{
	public interface IGxDataStore
	{
		string Name { get; }
		Npgsql.NpgsqlConnection Connection { get; }
		void Close( );
	}

	public class GxDataStore : IGxDataStore
	{
		string connectionString;
		Npgsql.NpgsqlConnection connection;

		public GxDataStore( string name, string connectionString )
		{
			Name = name;
			this.connectionString = connectionString;
		}

		public string Name { get; private set; }

		public Npgsql.NpgsqlConnection Connection
		{
			get
			{
				if ( connection == null )
				{
					connection = new Npgsql.NpgsqlConnection( connectionString);
					connection.Open();
				}
				return connection;
			}
		}

		public void Close( )
		{
			if ( connection != null )
			{
				connection.Dispose();
				connection = null;
			}
		}
	}

	public class DataStoreUtil
	{
		/* One data store for each connection string of the configuration, under its name. */
		public static void LoadDataStores( IGxContext context )
		{
			foreach ( ConnectionStringSettings cs in ConfigurationManager.ConnectionStrings )
			{
				context.DataStores.Add( new GxDataStore( cs.Name, cs.ConnectionString));
			}
		}
	}
}

namespace GeneXus.Utils
{
	public class StringUtil
	{
		public static int StrCmp( string a, string b )
		{
			return string.CompareOrdinal( a.TrimEnd( ' '), b.TrimEnd( ' '));
		}

		public static string LTrim( string s )
		{
			return s.TrimStart( ' ');
		}

		public static string RTrim( string s )
		{
			return s.TrimEnd( ' ');
		}

		public static int Len( string s )
		{
			return s.Length;
		}

		public static string Left( string s, int length )
		{
			return s.Substring( 0, Math.Min( length, s.Length));
		}

		public static string Right( string s, int length )
		{
			return s.Substring( s.Length - Math.Min( length, s.Length));
		}

		/* The number right-aligned in length characters, with decimals digits after the point; asterisks when it does not fit. */
		public static string Str( decimal value, int length, int decimals )
		{
			string s = Math.Round( value, decimals).ToString( "F" + decimals, CultureInfo.InvariantCulture);
			return s.Length > length ? new string( '*', length) : s.PadLeft( length);
		}

		public static string NToC( decimal value, int length, int decimals, string decimalSeparator, string thousandSeparator )
		{
			return Str( value, length, decimals).Replace( ".", decimalSeparator);
		}

		public static string BoolToStr( bool value )
		{
			return value ? "true" : "false";
		}

		public static bool StrToBool( string s )
		{
			return s.Trim().Equals( "true", StringComparison.OrdinalIgnoreCase);
		}
	}

	public class NumberUtil
	{
		/* The number that the text holds, 0 when it holds none. */
		public static decimal Val( string s, string decimalSeparator )
		{
			decimal value;
			return decimal.TryParse( s.Trim().Replace( decimalSeparator, "."), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}
	}

	public class BooleanUtil
	{
		public static bool Val( string s )
		{
			return StringUtil.StrToBool( s);
		}
	}

	public class DateTimeUtil
	{
		/* A date as a URL parameter: yyyyMMdd, the empty date as "". */
		public static string FormatDateParm( DateTime date )
		{
			return date == DateTime.MinValue ? "" : date.ToString( "yyyyMMdd", CultureInfo.InvariantCulture);
		}
	}

	/* Dates are shown day first, as this application's users write them. */
	public class LocalUtil
	{
		static DateTime Parse( string s, string format )
		{
			DateTime date;
			return DateTime.TryParseExact( s.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
		}

		public DateTime ParseDateParm( string s )
		{
			return Parse( s, "yyyyMMdd");
		}

		public string Format( DateTime date, string picture )
		{
			string format = picture.Length == 8 ? "dd/MM/yy" : "dd/MM/yyyy";
			return date == DateTime.MinValue ? Regex.Replace( format, "[dMy]", " ") : date.ToString( format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The dateFormat argument is ignored and the text is always day, month, year. The GeneXus
		/// DToC orders the parts by the date format it is given.
		/// </summary>
		public string DToC( DateTime date, int dateFormat, string separator )
		{
			return date == DateTime.MinValue ? "" : date.ToString( "dd'" + separator + "'MM'" + separator + "'yyyy", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The dateFormat argument is ignored and only dd/MM/yyyy is parsed. Any other text gives
		/// DateTime.MinValue. The GeneXus CToD reads the date in the order that dateFormat names.
		/// </summary>
		public DateTime CToD( string s, int dateFormat )
		{
			return Parse( s, "dd/MM/yyyy");
		}

		public decimal CToN( string s, string decimalSeparator, string thousandSeparator )
		{
			return NumberUtil.Val( s.Replace( thousandSeparator, "").Replace( decimalSeparator, "."), ".");
		}
	}

	public class GxWebStd
	{
		public static void gx_html_headers( IGxContext context, int htmlVersion, string favicon, string dir, GxMetaCollection meta, GxMetaCollection metaequiv )
		{
			if ( ! context.isWrapped )
			{
				context.WriteHtmlTextNl( "<!DOCTYPE html>\n<html>\n<head>");
				foreach ( string[] item in meta )
				{
					context.WriteHtmlTextNl( "<meta name=\"" + HttpUtility.HtmlAttributeEncode( item[0]) + "\" content=\"" + HttpUtility.HtmlAttributeEncode( item[1]) + "\">");
				}
				foreach ( string[] item in metaequiv )
				{
					context.WriteHtmlTextNl( "<meta http-equiv=\"" + HttpUtility.HtmlAttributeEncode( item[0]) + "\" content=\"" + HttpUtility.HtmlAttributeEncode( item[1]) + "\">");
				}
			}
		}

		public static void gx_hidden_field( IGxContext context, string name, string value )
		{
			context.WriteHtmlTextNl( "<input type=\"hidden\" name=\"" + name + "\" id=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode( value) + "\">");
		}

		public static void gx_msg_list( IGxContext context, string ctrlName, int displayMode, string userClass, string cmpContext, string gridName, string jsonFormat )
		{
			context.WriteHtmlText( "<div id=\"gxErrorViewer\" class=\"ErrorViewer\">");
			foreach ( string message in context.GX_msglist.Items )
			{
				context.WriteHtmlText( "<span class=\"gx-error-message\">" + HttpUtility.HtmlEncode( message) + "</span><br>");
			}
			context.WriteHtmlTextNl( "</div>");
		}

		/* Sends the browser to the location that the request was given, if it has one. */
		public static bool gx_redirect( IGxContext context )
		{
			if ( String.IsNullOrEmpty( context.wjLoc) )
			{
				return false;
			}
			context.Redirect( context.wjLoc);
			return true;
		}
	}
}

namespace GeneXus.Encryption
{
	public class Crypto
	{
		/* The server's own key, from the setting GX_SERVER_KEY: 32 hexadecimal digits. */
		public static string GetServerKey( )
		{
			return ConfigurationManager.AppSettings["GX_SERVER_KEY"];
		}

		public static string GetEncryptionKey( )
		{
			byte[] key = new byte[16];
			using ( RandomNumberGenerator random = RandomNumberGenerator.Create() )
			{
				random.GetBytes( key);
			}
			return BitConverter.ToString( key).Replace( "-", "");
		}

		static ICryptoTransform Transform( string key, bool encrypt )
		{
			Aes aes = Aes.Create();
			aes.Key = Enumerable.Range( 0, 16).Select( i => Convert.ToByte( key.Substring( i * 2, 2), 16)).ToArray();
			aes.IV = new byte[16];
			return encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
		}

		/// <summary>
		/// Encrypts with AES under the given 32-hex-digit key. GeneXus's Encrypt64 uses Twofish, so
		/// values encrypted here cannot be read by the GeneXus runtime, and values from the GeneXus
		/// runtime cannot be read here.
		/// </summary>
		public static string Encrypt64( string value, string key )
		{
			byte[] data = Encoding.UTF8.GetBytes( value);
			return Convert.ToBase64String( Transform( key, true).TransformFinalBlock( data, 0, data.Length));
		}

		/* The value that Encrypt64 encrypted with the same key; "" for anything else. */
		public static string Decrypt64( string value, string key )
		{
			try
			{
				byte[] data = Convert.FromBase64String( value);
				return Encoding.UTF8.GetString( Transform( key, false).TransformFinalBlock( data, 0, data.Length));
			}
			catch ( FormatException )
			{
				return "";
			}
			catch ( CryptographicException )
			{
				return "";
			}
		}
	}
}

namespace GeneXus.Metadata
{
	public class ClassLoader
	{
		/* An instance of the class, looked up among the loaded assemblies, else in the named one. */
		public static object GetInstance( string assemblyName, string className, object[] constructorArgs )
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select( a => a.GetType( className)).FirstOrDefault( t => t != null) ?? System.Reflection.Assembly.Load( assemblyName).GetType( className, true);
			return Activator.CreateInstance( type, constructorArgs);
		}
	}
}
