-- Esquema de la base de datos del servicio InterfazSiniestros2 (MySQL / MariaDB).
CREATE TABLE usuarios (
  id INT AUTO_INCREMENT PRIMARY KEY,
  usuario VARCHAR(50) NOT NULL UNIQUE,
  password VARCHAR(50) NOT NULL,
  nombre VARCHAR(100) NOT NULL DEFAULT '',
  descargar_todos TINYINT NOT NULL DEFAULT 0,
  insertar_hora_inicio TINYINT NOT NULL DEFAULT 0,
  no_permitir_modificar_cita TINYINT NOT NULL DEFAULT 0,
  hora_corte VARCHAR(8) NULL
);
-- tipo_registro: 1 compañía (subcompañía si ref_com >= 0), 3 administrador, 4 reparador, 5 proveedor
CREATE TABLE companias (
  id INT AUTO_INCREMENT PRIMARY KEY,
  nombre VARCHAR(100) NOT NULL,
  tipo_registro INT NOT NULL,
  ref_com INT NOT NULL DEFAULT -1
);
CREATE TABLE polizas (
  id INT AUTO_INCREMENT PRIMARY KEY,
  poliza VARCHAR(50) NOT NULL DEFAULT '',
  direccion VARCHAR(255) NOT NULL DEFAULT '',
  poblacion VARCHAR(100) NOT NULL DEFAULT '',
  provincia VARCHAR(100) NOT NULL DEFAULT '',
  cp VARCHAR(10) NOT NULL DEFAULT '',
  observaciones TEXT NOT NULL,
  per_con1 VARCHAR(100) NOT NULL DEFAULT '', pc_tel1 VARCHAR(20) NOT NULL DEFAULT '', pc_movil1 VARCHAR(20) NOT NULL DEFAULT '', pc_mail1 VARCHAR(100) NOT NULL DEFAULT '',
  per_con2 VARCHAR(100) NOT NULL DEFAULT '', pc_tel2 VARCHAR(20) NOT NULL DEFAULT '', pc_movil2 VARCHAR(20) NOT NULL DEFAULT '', pc_mail2 VARCHAR(100) NOT NULL DEFAULT '',
  per_con3 VARCHAR(100) NOT NULL DEFAULT '', pc_tel3 VARCHAR(20) NOT NULL DEFAULT '', pc_movil3 VARCHAR(20) NOT NULL DEFAULT '', pc_mail3 VARCHAR(100) NOT NULL DEFAULT ''
);
CREATE TABLE gremios (
  id INT PRIMARY KEY,
  nombre VARCHAR(100) NOT NULL
);
CREATE TABLE baremos (
  id INT PRIMARY KEY,
  nombre VARCHAR(255) NOT NULL,
  tipo VARCHAR(20) NOT NULL DEFAULT '',
  ref_gremio INT NOT NULL
);
CREATE TABLE partes (
  id INT AUTO_INCREMENT PRIMARY KEY,
  ref_empleado INT NOT NULL,
  ref_poliza INT NOT NULL DEFAULT 0,
  ref_compania INT NOT NULL DEFAULT 0,
  ref_subcompania INT NOT NULL DEFAULT 0,
  ref_administrador INT NOT NULL DEFAULT 0,
  ref_reparador INT NOT NULL DEFAULT 0,
  ref_gremio INT NOT NULL DEFAULT 0,
  cita DATETIME NOT NULL,
  nombre VARCHAR(100) NOT NULL DEFAULT '',
  numero VARCHAR(20) NOT NULL DEFAULT '',
  piso VARCHAR(20) NOT NULL DEFAULT '',
  descripcion TEXT NOT NULL,
  telefono1 VARCHAR(20) NOT NULL DEFAULT '',
  telefono2 VARCHAR(20) NOT NULL DEFAULT '',
  telefono3 VARCHAR(20) NOT NULL DEFAULT '',
  num_expediente VARCHAR(50) NOT NULL DEFAULT '',
  num_aviso VARCHAR(50) NOT NULL DEFAULT '',
  recibido TINYINT NOT NULL DEFAULT 0,
  resolucion TEXT NULL,
  tipores INT NULL,
  tipoinm INT NULL,
  firma MEDIUMTEXT NULL,
  inicio_parte DATETIME NULL,
  fin_parte DATETIME NULL,
  razon_cambio_cita VARCHAR(255) NULL
);
CREATE TABLE dibujos (
  id INT AUTO_INCREMENT PRIMARY KEY,
  ref_parte INT NOT NULL,
  dibujo MEDIUMTEXT NOT NULL
);
CREATE TABLE fotos (
  id INT AUTO_INCREMENT PRIMARY KEY,
  ref_parte INT NOT NULL,
  foto MEDIUMTEXT NOT NULL,
  comentario VARCHAR(255) NOT NULL DEFAULT '',
  fecha DATETIME NULL,
  tipocli INT NOT NULL DEFAULT 0,
  id_perjudicado INT NOT NULL DEFAULT 0
);
-- version_baremos y version_app
CREATE TABLE parametros (
  nombre VARCHAR(50) PRIMARY KEY,
  valor VARCHAR(255) NOT NULL
);
-- Licencias concedidas a cada dispositivo (situacion: 0 Inactivo, 1 OK, 2 Anulado, 3 Prueba)
CREATE TABLE licencias (
  identificacion VARCHAR(100) PRIMARY KEY,
  situacion INT NOT NULL
);
