/*
 * Exposes the SOAP methods the PDAs call to check users, licences, rate lists and versions, and to
 * download, confirm, reschedule and upload their partes, all against a MySQL database. Each method
 * opens its own statement through Conecta inside a using block. Most methods first authenticate
 * through Login against the usuarios table, then touch only partes whose ref_empleado is that
 * user's id. Errors go back in the response's Estado and MensajeEstado through Falla. Methods
 * without a try block let a database exception leave as a SOAP fault instead.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web.Services;
using RenlaNor;

namespace InterfazSiniestros2
{
    /// <summary>
    /// Conexión del servicio con su base de datos MySQL (ajuste CadenaConexion de Web.config).
    /// </summary>
    internal class BaseDatos : Base
    {
        /// <summary>
        /// The connection string is read from AppSettings every time a BaseDatos is built, which
        /// happens once per web call through Conecta.
        /// </summary>
        public BaseDatos()
            : base(SGBDTipo.MySQL, ConfigurationManager.AppSettings["CadenaConexion"])
        {
        }

        /// <summary>
        /// Hands out a statement bound to this connection; it is the only way the service reaches
        /// GeneraSentencia.
        /// </summary>
        public Sentencia Sentencia()
        {
            return GeneraSentencia();
        }
    }

    /// <summary>
    /// Servicio web con el que se sincronizan las PDA.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Servicio : WebService
    {
        /// <summary>
        /// Gives each web method a fresh statement; every caller wraps it in using so it is
        /// disposed when the method returns.
        /// </summary>
        private static Sentencia Conecta()
        {
            return new BaseDatos().Sentencia();
        }

        /// <summary>
        /// Devuelve el usuario de la base de datos con ese usuario y password, o null; en ese caso
        /// la respuesta r queda como Usuario_No_Valido.
        /// </summary>
        private static SerUsuario Login(Sentencia s, SerUsuario u, SerBase r = null)
        {
            // A null user fails at once without querying, leaving Usuario_No_Valido in r when r is
            // given.
            if (u == null)
                return Falla(r, SerEstado.Usuario_No_Valido, usuario_no_valido);
            s.AnyadirParametro("@u", TipoParametro.String, u.Usuario);
            s.AnyadirParametro("@p", TipoParametro.String, u.Password);
            // BINARY makes the password match byte for byte, so letter case counts, while usuario
            // is compared under the column's own collation.
            Datos d = s.EjecutarSentencia("SELECT * FROM usuarios WHERE usuario = @u AND BINARY password = @p;");
            // No matching row is treated the same as a null user: same state, same message.
            if (!d.Siguiente())
                return Falla(r, SerEstado.Usuario_No_Valido, usuario_no_valido);
            // The three flags are stored as integers, and any non-zero value becomes true.
            return new SerUsuario
            {
                ID = d.GetInt32("id"),
                Usuario = d.GetString("usuario"),
                Nombre = d.GetString("nombre"),
                DescargarTodos = d.GetInt32("descargar_todos") != 0,
                InsertarHoraInicio = d.GetInt32("insertar_hora_inicio") != 0,
                NoPermitirModificarCita = d.GetInt32("no_permitir_modificar_cita") != 0,
                HoraDeCorte = d.GetStringNoExcepNulo("hora_corte")
            };
        }

        /// <summary>
        /// Always returns null so Login can fail with a single return statement. Passing a null r
        /// records nothing, which is how the bool and list methods call Login.
        /// </summary>
        private static SerUsuario Falla(SerBase r, SerEstado estado, string mensaje)
        {
            if (r != null)
            {
                r.Estado = estado;
                r.MensajeEstado = mensaje;
            }
            return null;
        }

        /// <summary>
        /// Shared by both failure paths of Login, so the PDA cannot tell an unknown user from a
        /// wrong password.
        /// </summary>
        private static readonly string usuario_no_valido = "El usuario o password no es correcto";

        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>
        /// Returns only whether the credentials match; no failure detail reaches the caller.
        /// </summary>
        [WebMethod]
        public bool ComprobarLogin(SerUsuario u)
        {
            using (Sentencia s = Conecta())
                return Login(s, u) != null;
        }

        /// <summary>
        /// Despite the name, writes nothing: it returns true only for a valid user whose
        /// insertar_hora_inicio is non-zero.
        /// </summary>
        [WebMethod]
        public bool GuardarHoraDeInicioDeParte(SerUsuario u)
        {
            using (Sentencia s = Conecta())
            {
                SerUsuario usuario = Login(s, u);
                return usuario != null && usuario.InsertarHoraInicio;
            }
        }

        /// <summary>
        /// Sólo la fila de licencias de esa identificación concede una licencia.
        /// </summary>
        [WebMethod]
        public SerLicencia ValidarLicencia(SerLicencia l)
        {
            // Starts as Inactivo so a null request, a null identification or a missing row all
            // answer Inactivo. Only the identification is echoed back.
            SerLicencia r = new SerLicencia { Identifiacion = l == null ? null : l.Identifiacion, Situacion = SerSituacionLicencia.Inactivo };
            try
            {
                using (Sentencia s = Conecta())
                {
                    // A null identification binds as NULL, and in SQL "= NULL" matches no row, so
                    // the result stays Inactivo.
                    s.AnyadirParametro("@i", TipoParametro.String, r.Identifiacion);
                    Datos d = s.EjecutarSentencia("SELECT situacion FROM licencias WHERE identificacion = @i;");
                    // An unchecked cast: a stored 3 becomes Prueba, and a number outside 0–4 is
                    // kept as an unnamed enum value.
                    if (d.Siguiente())
                        r.Situacion = (SerSituacionLicencia)d.GetInt32("situacion");
                }
            }
            catch (Exception e)
            {
                // Estado becomes Error_DB with the exception text, and Situacion keeps whatever it
                // had reached.
                Falla(r, SerEstado.Error_DB, e.Message);
            }
            return r;
        }

        [WebMethod]
        public SerListaBaremos GetListaBaremos(SerUsuario u, int version)
        {
            // Both lists start empty so the PDA never gets null lists, even after a failed login
            // or an error.
            SerListaBaremos r = new SerListaBaremos { Gremios = new List<SerGremio>(), Baremos = new List<SerBaremo>() };
            try
            {
                using (Sentencia s = Conecta())
                {
                    // On a failed login, Login has already written Usuario_No_Valido into r.
                    if (Login(s, u, r) == null)
                        return r;
                    Datos d = s.EjecutarSentencia("SELECT valor FROM parametros WHERE nombre = 'version_baremos';");
                    if (!d.Siguiente())
                    {
                        Falla(r, SerEstado.Error_No_Existe_Numero_Version_Baremo, "No existe el número de versión de los baremos");
                        return r;
                    }
                    // The version is stored as text. A non-numeric value makes Convert.ToInt32
                    // throw, which ends in Error_DB.
                    r.Version = Convert.ToInt32(d.GetString("valor"));
                    // Lists are sent only when versions differ: a PDA holding version 5 against a
                    // stored 7 gets Sincronizar true and both full lists. Equal versions return
                    // empty lists and leave Sincronizar unset.
                    if (r.Version != version)
                    {
                        r.Sincronizar = true;
                        d = s.EjecutarSentencia("SELECT id, nombre FROM gremios ORDER BY id;");
                        while (d.Siguiente())
                            r.Gremios.Add(new SerGremio { ID = d.GetInt32("id"), Nombre = d.GetString("nombre") });
                        // The inner join leaves out any baremo whose ref_gremio has no gremios
                        // row.
                        d = s.EjecutarSentencia("SELECT b.id, b.nombre, b.tipo, b.ref_gremio, g.nombre AS gremio FROM baremos b JOIN gremios g ON g.id = b.ref_gremio ORDER BY b.id;");
                        while (d.Siguiente())
                            r.Baremos.Add(new SerBaremo { ID = d.GetInt32("id"), Nombre = d.GetString("nombre"), Tipo = d.GetString("tipo"), IDGremio = d.GetInt32("ref_gremio"), Gremio = d.GetString("gremio") });
                    }
                }
            }
            catch (Exception e)
            {
                Falla(r, SerEstado.Error_DB, e.Message);
            }
            return r;
        }

        /// <summary>
        /// TipoResolucion Deasignado cuando el parte ya no está asignado a ese usuario.
        /// </summary>
        [WebMethod]
        public SerParte CompruebaParte(SerUsuario u, SerParte p)
        {
            // Only the ID is taken from the request, and a null parte is checked as ID 0.
            SerParte r = new SerParte { ID = p == null ? 0 : p.ID };
            try
            {
                using (Sentencia s = Conecta())
                {
                    SerUsuario usuario = Login(s, u, r);
                    if (usuario == null)
                        return r;
                    s.AnyadirParametro("@id", TipoParametro.Int32, r.ID);
                    s.AnyadirParametro("@e", TipoParametro.Int32, usuario.ID);
                    Datos d = s.EjecutarSentencia("SELECT id FROM partes WHERE id = @id AND ref_empleado = @e;");
                    // Any matching row means the parte still belongs to this user; otherwise the
                    // PDA is told Deasignado.
                    r.TipoResolucion = d.Siguiente() ? SerResoParte.Asignado : SerResoParte.Deasignado;
                }
            }
            catch (Exception e)
            {
                Falla(r, SerEstado.Error_DB, e.Message);
            }
            return r;
        }

        /// <summary>
        /// Guarda la resolución, la firma, los dibujos y las fotos del parte.
        /// </summary>
        [WebMethod]
        public SerParte EnviarParte(SerParte p, SerUsuario u)
        {
            SerParte r = new SerParte { ID = p == null ? 0 : p.ID };
            try
            {
                using (Sentencia s = Conecta())
                {
                    SerUsuario usuario = Login(s, u, r);
                    if (usuario == null)
                        return r;
                    // Each statement below gets its full set of parameters again, which is why @id
                    // is re-added before every Ejecuta.
                    s.AnyadirParametro("@id", TipoParametro.Int32, p.ID);
                    s.AnyadirParametro("@e", TipoParametro.Int32, usuario.ID);
                    // Null texts are stored as empty strings.
                    s.AnyadirParametro("@reso", TipoParametro.String, p.Resolucion ?? "");
                    s.AnyadirParametro("@res", TipoParametro.Int32, p.TipoResolucionInt);
                    s.AnyadirParametro("@tin", TipoParametro.Int32, p.TipoInmuebleInt);
                    s.AnyadirParametro("@fir", TipoParametro.String, p.Firma ?? "");
                    // DateTime.MinValue marks a start or end time that was never set, and it is
                    // stored as NULL.
                    s.AnyadirParametro("@ini", TipoParametro.DateTime, p.FechaInicio == DateTime.MinValue ? (object)null : p.FechaInicio);
                    s.AnyadirParametro("@fin", TipoParametro.DateTime, p.FechaFin == DateTime.MinValue ? (object)null : p.FechaFin);
                    // Exactly one updated row is required. Zero means the parte does not exist or
                    // belongs to another employee, and nothing else is written.
                    if (s.Ejecuta("UPDATE partes SET resolucion = @reso, tipores = @res, tipoinm = @tin, firma = @fir, inicio_parte = @ini, fin_parte = @fin WHERE id = @id AND ref_empleado = @e;") != 1)
                    {
                        Falla(r, SerEstado.Parte_No_Valido, "El parte no está asignado al usuario");
                        return r;
                    }
                    s.AnyadirParametro("@id", TipoParametro.Int32, p.ID);
                    // Drawings are replaced wholesale: all previous ones for the parte are
                    // deleted, then the sent ones are inserted, so resending a parte does not
                    // duplicate them.
                    s.Ejecuta("DELETE FROM dibujos WHERE ref_parte = @id;");
                    foreach (string dibujo in p.Dibujos ?? new List<string>())
                    {
                        // Null or empty drawings are skipped; photos below have no such filter.
                        if (string.IsNullOrEmpty(dibujo))
                            continue;
                        s.AnyadirParametro("@id", TipoParametro.Int32, p.ID);
                        s.AnyadirParametro("@d", TipoParametro.String, dibujo);
                        s.Ejecuta("INSERT INTO dibujos (ref_parte, dibujo) VALUES (@id, @d);");
                    }
                    s.AnyadirParametro("@id", TipoParametro.Int32, p.ID);
                    // Photos follow the same delete-then-insert rule as drawings.
                    s.Ejecuta("DELETE FROM fotos WHERE ref_parte = @id;");
                    foreach (SerFoto f in p.ListaFotos ?? new List<SerFoto>())
                    {
                        s.AnyadirParametro("@id", TipoParametro.Int32, p.ID);
                        s.AnyadirParametro("@f", TipoParametro.String, f.Foto);
                        s.AnyadirParametro("@c", TipoParametro.String, f.Comentario ?? "");
                        s.AnyadirParametro("@fec", TipoParametro.DateTime, f.Fecha_Hora);
                        // The photo's Tipo is stored as its integer value in tipocli.
                        s.AnyadirParametro("@tc", TipoParametro.Int32, (int)f.Tipo);
                        s.AnyadirParametro("@per", TipoParametro.Int32, f.Perjudicado);
                        s.Ejecuta("INSERT INTO fotos (ref_parte, foto, comentario, fecha, tipocli, id_perjudicado) VALUES (@id, @f, @c, @fec, @tc, @per);");
                    }
                    // All four flags are set together, and only after every statement has run; an
                    // exception leaves them unset.
                    r.SubidoInfoParte = r.SubidoFirma = r.SubidoDibujos = r.SubidoFotos = true;
                }
            }
            catch (Exception e)
            {
                Falla(r, SerEstado.Error_DB, e.Message);
            }
            return r;
        }

        /// <summary>
        /// Los partes del usuario aún no recibidos con cita hasta la fecha de corte (todos si
        /// DescargarTodos); vacío si el usuario no es válido.
        /// </summary>
        [WebMethod]
        public List<SerParte> RecibirPartes(SerUsuario u)
        {
            // An invalid user gets an empty list with no error state, the same as a user with
            // nothing pending.
            List<SerParte> r = new List<SerParte>();
            using (Sentencia s = Conecta())
            {
                SerUsuario usuario = Login(s, u);
                if (usuario == null)
                    return r;
                // The four lookup lists are loaded once per call and matched in memory for each
                // parte, instead of one query per reference.
                List<SerCompania> companias = SerCompania.Listado(s);
                List<SerSubCompania> subcompanias = SerSubCompania.Listado(s);
                List<SerAdministrador> administradores = SerAdministrador.Listado(s);
                List<SerReparador> reparadores = SerReparador.Listado(s);

                // recibido = 0 keeps a parte in every download until MarcarParteComoRecibido sets
                // it to 1.
                string sql = "SELECT * FROM partes WHERE ref_empleado = @e AND recibido = 0";
                s.AnyadirParametro("@e", TipoParametro.Int32, usuario.ID);
                // Without DescargarTodos, only citas up to the cutoff are sent. The cutoff comes
                // from the user's generaFechaDeCorte applied to the server clock that GetAhora
                // also returns.
                if (!usuario.DescargarTodos)
                {
                    sql += " AND cita <= @corte";
                    s.AnyadirParametro("@corte", TipoParametro.DateTime, usuario.generaFechaDeCorte(Base.GetAhora()));
                }
                Datos d = s.EjecutarSentencia(sql + " ORDER BY cita;");
                while (d.Siguiente())
                {
                    SerParte p = new SerParte
                    {
                        ID = d.GetInt32("id"),
                        Cita = d.GetDateTime("cita"),
                        Nombre = d.GetString("nombre"),
                        Numero = d.GetString("numero"),
                        Piso = d.GetString("piso"),
                        Descripcion = d.GetString("descripcion"),
                        Telefono1 = d.GetString("telefono1"),
                        Telefono2 = d.GetString("telefono2"),
                        Telefono3 = d.GetString("telefono3"),
                        IDGremio = d.GetInt32("ref_gremio"),
                        NumeroExpediente = d.GetString("num_expediente"),
                        NumeroAviso = d.GetString("num_aviso"),
                        ref_compania = d.GetInt32("ref_compania"),
                        ref_subcompania = d.GetInt32("ref_subcompania"),
                        ref_administrador = d.GetInt32("ref_administrador"),
                        ref_reparador = d.GetInt32("ref_reparador"),
                        Companyia = "",
                        Firma = "",
                        TipoResolucion = SerResoParte.Ninguna
                    };
                    // References of 0 or less are not looked up. Find yields null when no row has
                    // the id, and that null is what the setter receives.
                    if (p.ref_compania > 0)
                        p.SetCompania(companias.Find(c => c.ID == p.ref_compania));
                    if (p.ref_subcompania > 0)
                        p.SetSubCompania(subcompanias.Find(c => c.ID == p.ref_subcompania));
                    if (p.ref_administrador > 0)
                        p.SetAdministrador(administradores.Find(c => c.ID == p.ref_administrador));
                    if (p.ref_reparador > 0)
                        p.SetReparador(reparadores.Find(c => c.ID == p.ref_reparador));

                    // The poliza costs one extra query per parte; @pol is bound again on each
                    // pass.
                    s.AnyadirParametro("@pol", TipoParametro.Int32, d.GetInt32("ref_poliza"));
                    Datos pol = s.EjecutarSentencia("SELECT * FROM polizas WHERE id = @pol;");
                    // When no poliza row exists, SetPoliza is not called for that parte.
                    if (pol.Siguiente())
                        p.SetPoliza(new SerPoliza(pol.GetString("poliza"), pol.GetString("direccion"), pol.GetString("poblacion"), pol.GetString("provincia"), pol.GetString("cp"),
                            pol.GetString("pc_movil1"), pol.GetString("pc_movil2"), pol.GetString("pc_movil3"), pol.GetString("observaciones"),
                            pol.GetString("per_con1"), pol.GetString("per_con2"), pol.GetString("per_con3"),
                            pol.GetString("pc_tel1"), pol.GetString("pc_tel2"), pol.GetString("pc_tel3"),
                            pol.GetString("pc_mail1"), pol.GetString("pc_mail2"), pol.GetString("pc_mail3")), false, false);
                    r.Add(p);
                }
            }
            return r;
        }

        /// <summary>
        /// Returns a bare state: Usuario_No_Valido, OK, or Parte_No_Valido when no single row of
        /// this user matched.
        /// </summary>
        [WebMethod]
        public SerEstado MarcarParteComoRecibido(SerUsuario u, int id)
        {
            using (Sentencia s = Conecta())
            {
                SerUsuario usuario = Login(s, u);
                if (usuario == null)
                    return SerEstado.Usuario_No_Valido;
                s.AnyadirParametro("@id", TipoParametro.Int32, id);
                s.AnyadirParametro("@e", TipoParametro.Int32, usuario.ID);
                // After OK, RecibirPartes no longer returns this parte.
                return s.Ejecuta("UPDATE partes SET recibido = 1 WHERE id = @id AND ref_empleado = @e;") == 1 ? SerEstado.OK : SerEstado.Parte_No_Valido;
            }
        }

        /// <summary>
        /// Returns the server clock from Base.GetAhora, the same one RecibirPartes uses for the
        /// cutoff.
        /// </summary>
        [WebMethod]
        public DateTime GetAhora()
        {
            new BaseDatos().Dispose();
            return Base.GetAhora();
        }

        /// <summary>
        /// Needs no login.
        /// </summary>
        [WebMethod]
        public SerVersionApp GetDatosVersion()
        {
            SerVersionApp r = new SerVersionApp();
            try
            {
                using (Sentencia s = Conecta())
                {
                    Datos d = s.EjecutarSentencia("SELECT valor FROM parametros WHERE nombre = 'version_app';");
                    // A missing parameter gives No_Definido, while a non-numeric value throws and
                    // gives Error_DB.
                    if (d.Siguiente())
                        r.Version = Convert.ToInt32(d.GetString("valor"));
                    else
                        Falla(r, SerEstado.No_Definido, "No existe la versión de la aplicación");
                }
            }
            catch (Exception e)
            {
                Falla(r, SerEstado.Error_DB, e.Message);
            }
            return r;
        }

        /// <summary>
        /// Cambia la cita del parte, salvo a los usuarios con NoPermitirModificarCita.
        /// </summary>
        [WebMethod]
        public SerParte ModificaFechaCita(SerUsuario u, SerParte p, string razon)
        {
            // The response is the caller's own object when one is sent, so every field comes back
            // as sent, including the requested Cita, with only the state reset.
            SerParte r = p ?? new SerParte();
            // State is reset so values sent by the PDA are not echoed back as the outcome.
            r.Estado = SerEstado.OK;
            r.MensajeEstado = "";
            try
            {
                using (Sentencia s = Conecta())
                {
                    SerUsuario usuario = Login(s, u, r);
                    if (usuario == null)
                        return r;
                    // The permission check runs only after a valid login, so a bad password still
                    // reports Usuario_No_Valido.
                    if (usuario.NoPermitirModificarCita)
                    {
                        Falla(r, SerEstado.Error_Informacion_Invalida, "El usuario no tiene permiso para modificar la cita");
                        return r;
                    }
                    s.AnyadirParametro("@id", TipoParametro.Int32, p.ID);
                    s.AnyadirParametro("@e", TipoParametro.Int32, usuario.ID);
                    s.AnyadirParametro("@c", TipoParametro.DateTime, p.Cita);
                    s.AnyadirParametro("@r", TipoParametro.String, razon ?? "");
                    // Anything other than one updated row gives Parte_No_Valido, and r still
                    // carries the requested cita.
                    if (s.Ejecuta("UPDATE partes SET cita = @c, razon_cambio_cita = @r WHERE id = @id AND ref_empleado = @e;") != 1)
                        Falla(r, SerEstado.Parte_No_Valido, "El parte no está asignado al usuario");
                }
            }
            catch (Exception e)
            {
                Falla(r, SerEstado.Error_DB, e.Message);
            }
            return r;
        }
    }
}
