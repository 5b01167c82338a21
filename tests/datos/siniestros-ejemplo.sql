-- Filas de ejemplo del servicio InterfazSiniestros2 para pruebas y ensayos (tras sql/esquema.sql).
INSERT INTO usuarios (id, usuario, password, nombre, descargar_todos, insertar_hora_inicio, no_permitir_modificar_cita, hora_corte) VALUES
  (1, 'tecnico', 'clave', 'Técnico de pruebas', 0, 1, 0, '23:59'),
  (2, 'fijo', 'clave', 'Técnico sin cambio de cita', 1, 0, 1, NULL);
INSERT INTO companias (id, nombre, tipo_registro, ref_com) VALUES
  (1, 'Seguros Norte', 1, -1),
  (2, 'Norte Hogar', 1, 1),
  (3, 'Fincas Centro', 3, -1),
  (4, 'Reparaciones Sur', 4, -1),
  (5, 'Suministros Este', 5, -1);
INSERT INTO polizas (id, poliza, direccion, poblacion, provincia, cp, observaciones, per_con1, pc_tel1, pc_movil1) VALUES
  (1, 'POL-001', 'Calle Mayor 1', 'Alcalá', 'Madrid', '28801', '', 'Ana', '910000001', '600000001');
INSERT INTO gremios (id, nombre) VALUES (1, 'Fontanería'), (2, 'Electricidad');
INSERT INTO baremos (id, nombre, tipo, ref_gremio) VALUES
  (1, 'Reparar tubería', 'MO', 1), (2, 'Enchufe', 'MAT', 2), (3, 'Desatascar', 'MO', 1);
INSERT INTO partes (id, ref_empleado, ref_poliza, ref_compania, ref_subcompania, ref_gremio, cita, nombre, numero, piso, descripcion, telefono1, num_expediente, num_aviso) VALUES
  (1, 1, 1, 1, 2, 1, NOW() - INTERVAL 1 HOUR, 'Luis Pérez', '1', '2A', 'Fuga de agua', '', 'EXP-1', 'AV-1'),
  (2, 1, 1, 1, 0, 2, NOW() + INTERVAL 30 DAY, 'Marta Ruiz', '3', '1B', 'Enchufe quemado', '911111111', 'EXP-2', 'AV-2'),
  (3, 2, 1, 0, 0, 1, NOW() + INTERVAL 30 DAY, 'Pedro Gil', '5', 'Bajo', 'Humedad', '', 'EXP-3', 'AV-3');
UPDATE partes SET ref_administrador = 3 WHERE id = 3;
INSERT INTO parametros (nombre, valor) VALUES ('version_baremos', '3'), ('version_app', '45');
