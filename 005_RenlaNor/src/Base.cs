#pragma warning disable 1591

namespace RenlaNor
{
	public abstract class Base : System.IDisposable
	{
		protected static SGBDTipo TipoBD = SGBDTipo.Ninguno;
		protected static string CadenaConexionBD = "";

		private bool con_propia;
		private Sentencia s;
		protected Sentencia GeneraSentencia()
		{
			// Each call opens a new statement, which the caller hands back to CierraSentencia to
			// be disposed.
			if (con_propia)
				return new Sentencia(Base.CadenaConexionBD, Base.TipoBD);
			else
				return s;
		}

		protected void CierraSentencia(Sentencia s)
		{
			if (s == null)
				throw new ExConexionDB(string.Format("Llamada al procedimiento '{0}' con una referencia nula", nameof(CierraSentencia)));

			// A statement received from outside is left open here, because its lifetime belongs to
			// whoever supplied it.
			if (s == this.s)
				return;

			s.Dispose();
		}

		public Base()
		{
			con_propia = true;
		}

		public Base(Sentencia conexion)
		{
			con_propia = (conexion == null);
			s = conexion;
		}

		public Base(Base b)
		{
			// Shares the other object's statement, or opens its own when that object had none.
			con_propia = (b.s == null);
			s = b.s;
		}

		public Base(SGBDTipo tipo, string cadena_conexion)
		{
			con_propia = true;

			// These settings are static, so the most recent call to this constructor sets the
			// connection for every instance.
			TipoBD = tipo;
			CadenaConexionBD = string.Copy(cadena_conexion);
		}

		/// <summary>
		/// Devuelve la fecha y hora actual de la base de datos.
		/// Debido al uso de la caché de los datos configurados, no se puede usar en el momento de la carga estática
		/// de estos datos. Para emplear este método durante la carga de estos datos, previamente será necesario
		/// configurar el acceso a la base de datos a través de los métodos estáticos de la clase 'Datos' y 'Sentencia'.
		/// </summary>
		public static System.DateTime GetAhora()
		{
			if (string.IsNullOrEmpty(CadenaConexionBD) || Base.TipoBD == SGBDTipo.Ninguno)
				throw new ExApp("No se ha especificado la configuración de acceso y/o el tipo de base de datos");

			if (Base.TipoBD == SGBDTipo.MySQL)
			{
				using (Sentencia s = new Sentencia(Base.CadenaConexionBD, Base.TipoBD))
				{
					Datos datos = s.EjecutarSentencia("SELECT now() AS ahora;");
					// Moves to the first row before reading from it.
					datos.Siguiente();
					return datos.GetDateTime("ahora");
				}
			}
			else
				throw new ExApp(string.Format("El tipo de base de datos no es compatible con el métido '{0}'", nameof(GetAhora)));
		}

		#region Destructor y gestión de recursos mediante 'using'
		private bool disposed = false;

		~Base()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Use SupressFinalize in case a subclass of this type implements a finalizer.
			System.GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Indicate that the instance has been disposed.
				disposed = true;
			}
		}
		#endregion


	}
}
