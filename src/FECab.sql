-- The invoice headers (CFE) that wwfacturacionelectronicamain exports: one row per invoice.
CREATE TABLE IF NOT EXISTS FECab (
  FECabId bigint PRIMARY KEY,
  EmpresaID bigint NOT NULL,
  SucursalCodDgiSuc smallint NOT NULL DEFAULT 0,
  FEIDDocTipoCFE smallint NOT NULL DEFAULT 0,
  FEIDDocSerie varchar(2) NOT NULL DEFAULT '',
  FEIDDocNro integer NOT NULL DEFAULT 0,
  FEIDDocIndCobPropia smallint NOT NULL DEFAULT 0,
  FEFechaAlta date NOT NULL,
  FEFechaResumen date,
  FEEmiRznSoc varchar(150) NOT NULL DEFAULT '',
  FERecDocRecep varchar(20) NOT NULL DEFAULT '',
  FERecRznSocRecep varchar(150) NOT NULL DEFAULT '',
  FECabEstadoFactura char(20) NOT NULL DEFAULT '',
  FEEstadoEntreEmpresas char(20) NOT NULL DEFAULT '',
  FEFacturaIDUnico varchar(40) NOT NULL DEFAULT '',
  FERespuestaConfirmada smallint NOT NULL DEFAULT 0,
  FEComprobanteExterno boolean NOT NULL DEFAULT false,
  FECabMsgError varchar(400) NOT NULL DEFAULT ''
);
