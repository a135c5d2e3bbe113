/* Stand-in for the GeneXus runtime (GxClasses, GxOffice): the procedures' base class, the cursors of the data
   store (SQL through Npgsql) and the Excel document (through NPOI), with only the members that this application's
   objects call. Not GeneXus's code. */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using GeneXus.Application;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		protected IGxContext context;
		protected bool IsMain;

		public abstract void initialize( );
		public abstract void cleanup( );
	}
}

namespace GeneXus.Data.NTier
{
	public class CursorDef
	{
		/* parmDefs: for each parameter, { name, System.Data.DbType, length, decimals }; the statement of a dynamic
		   cursor comes from its helper. */
		public CursorDef( string name, string stmt, Object[] parmDefs )
		{
			ParmDefs = parmDefs;
		}

		public Object[] ParmDefs { get; private set; }
	}

	public class Cursor
	{
		public CursorDef Def;
	}

	public class ForEachCursor : Cursor
	{
		public ForEachCursor( CursorDef def )
		{
			Def = def;
		}
	}

	public interface IFieldGetter
	{
		short getShort( int id );
		int getInt( int id );
		long getLong( int id );
		string getVarchar( int id );
		DateTime getGXDate( int id );
	}

	public interface IDataStoreHelper
	{
		string getDataStoreName( );
		Cursor[] getCursors( );
		/* The statement of a dynamic cursor: { SQL, short[] that holds 1 for each parameter that the SQL leaves out }. */
		Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
	}

	public interface IDataStoreProvider
	{
		void dynParam( int cursor, Object[] dynConstraints );
		void execute( int cursor, Object[] parms );
		short getStatus( int cursor );
		void readNext( int cursor );
		void close( int cursor );
	}

	/* Runs one dynamic cursor at a time of its helper, with the constraints of dynParam; its status is 101 once the rows run out. */
	public class DataStoreProvider : IDataStoreProvider, IFieldGetter
	{
		IGxContext context;
		IDataStoreHelper helper;
		Object[][] buffers;
		Object[] dynConstraints;
		DbDataReader reader;
		short status;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
		}

		public void dynParam( int cursor, Object[] dynConstraints )
		{
			this.dynConstraints = dynConstraints;
		}

		public void execute( int cursor, Object[] parms )
		{
			CursorDef def = helper.getCursors()[cursor].Def;
			Object[] stmt = helper.getDynamicStatement( cursor, context, dynConstraints);
			DbCommand cmd = context.GetDataStore( helper.getDataStoreName()).Connection.CreateCommand();
			cmd.CommandText = (string)stmt[0];
			for ( int i = 0 ; i < parms.Length ; i++ )
			{
				if ( ((short[])stmt[1])[i] == 0 )
				{
					Object[] parmDef = (Object[])def.ParmDefs[i];
					DbParameter parm = cmd.CreateParameter();
					parm.ParameterName = ((string)parmDef[0]).TrimStart( ':');
					parm.DbType = (DbType)parmDef[1];
					parm.Value = parms[i];
					cmd.Parameters.Add( parm);
				}
			}
			reader = cmd.ExecuteReader();
			status = 0;
			readNext( cursor);
		}

		public short getStatus( int cursor )
		{
			return status;
		}

		public void readNext( int cursor )
		{
			if ( reader.Read() )
			{
				helper.getResults( cursor, this, buffers[cursor]);
			}
			else
			{
				status = 101;
			}
		}

		public void close( int cursor )
		{
			reader.Dispose();
		}

		/* Columns count from 1; a null reads as the type's empty value. */
		T get<T>( int id, T empty )
		{
			return reader.IsDBNull( id - 1) ? empty : reader.GetFieldValue<T>( id - 1);
		}

		public short getShort( int id ) { return get<short>( id, 0); }
		public int getInt( int id ) { return get<int>( id, 0); }
		public long getLong( int id ) { return get<long>( id, 0); }
		public string getVarchar( int id ) { return get<string>( id, ""); }
		public DateTime getGXDate( int id ) { return get<DateTime>( id, DateTime.MinValue); }
	}
}

namespace GeneXus.Office
{
	/* An .xlsx workbook of one sheet, new at Open; a file name that is not rooted is taken under the site's folder.
	   ErrCode is 0, or 1 with ErrDescription when the file cannot be opened or saved. */
	public class ExcelDocumentI
	{
		XSSFWorkbook workbook;
		string path;
		internal ICellStyle boldStyle;
		internal ICellStyle dateStyle;

		public short ErrCode;
		public string ErrDescription = "";

		public short Open( string fileName )
		{
			workbook = new XSSFWorkbook();
			workbook.CreateSheet();
			boldStyle = workbook.CreateCellStyle();
			IFont font = workbook.CreateFont();
			font.IsBold = true;
			boldStyle.SetFont( font);
			dateStyle = workbook.CreateCellStyle();
			dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat( "dd/mm/yyyy");
			path = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, fileName);
			return Run( () => {
				Directory.CreateDirectory( Path.GetDirectoryName( path));
				File.Create( path).Dispose();
			});
		}

		public ExcelCells get_Cells( int row, int column )
		{
			ISheet sheet = workbook.GetSheetAt( 0);
			IRow r = sheet.GetRow( row - 1) ?? sheet.CreateRow( row - 1);
			return new ExcelCells( this, r.GetCell( column - 1) ?? r.CreateCell( column - 1));
		}

		public short Save( )
		{
			return Run( () => {
				using ( FileStream file = File.Create( path) )
				{
					workbook.Write( file);
				}
			});
		}

		public short Close( )
		{
			workbook.Close();
			return 0;
		}

		short Run( Action action )
		{
			try
			{
				action();
				return ErrCode;
			}
			catch ( Exception e ) when ( e is IOException || e is UnauthorizedAccessException )
			{
				ErrDescription = e.Message;
				return ErrCode = 1;
			}
		}
	}

	public class ExcelCells
	{
		ExcelDocumentI document;
		ICell cell;

		public ExcelCells( ExcelDocumentI document, ICell cell )
		{
			this.document = document;
			this.cell = cell;
		}

		public double Number
		{
			set { cell.SetCellValue( value); }
		}

		public string Text
		{
			set { cell.SetCellValue( value); }
		}

		/* The empty date leaves the cell blank. */
		public DateTime Date
		{
			set
			{
				if ( value != DateTime.MinValue )
				{
					cell.SetCellValue( value);
					cell.CellStyle = document.dateStyle;
				}
			}
		}

		public short Bold
		{
			set
			{
				if ( value != 0 )
				{
					cell.CellStyle = document.boldStyle;
				}
			}
		}
	}
}
