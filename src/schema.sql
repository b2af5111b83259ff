-- Dates and datetimes are TEXT 'yyyy-MM-dd HH:mm:ss' (a date at 00:00:00); bools are 0/1.
CREATE TABLE [Parametro] ([ParametroNombre] TEXT PRIMARY KEY, [ParametroValor] TEXT);
CREATE TABLE [Empresa] ([EmpresaId] INTEGER PRIMARY KEY, [EmpresaRUC] INTEGER, [EmpresaCertName] TEXT);
CREATE TABLE [EmpresaExterna] ([EmpresaId] INTEGER, [EmpresaExternaRUC] INTEGER, [EmpresaExternaEmail] TEXT,
   PRIMARY KEY ([EmpresaId], [EmpresaExternaRUC]));
CREATE TABLE [UnidadIndexada] ([UIFecha] TEXT PRIMARY KEY, [UIValor] NUMERIC);
CREATE TABLE [CAES] ([EmpresaId] INTEGER, [CAERucE] INTEGER, [CAETCFE] INTEGER, [CAESerie] TEXT, [CAEDNro] INTEGER,
   [CAEHNro] INTEGER, [CAEUAS] INTEGER NOT NULL DEFAULT 0, [CAEFA] TEXT, [CAEFVD] TEXT, [CAENA] INTEGER,
   PRIMARY KEY ([EmpresaId], [CAERucE], [CAETCFE], [CAESerie], [CAEDNro]));
CREATE TABLE [CAESCAESUtilizados] ([EmpresaId] INTEGER, [CAERucE] INTEGER, [CAETCFE] INTEGER, [CAESerie] TEXT,
   [CAEDNro] INTEGER, [CAEUtilizadoNro] INTEGER, [CAEUtilizadoFecha] TEXT, [CAEUtilizadoEstado] TEXT,
   PRIMARY KEY ([EmpresaId], [CAERucE], [CAETCFE], [CAESerie], [CAEDNro], [CAEUtilizadoNro]));
CREATE TABLE [FEFactura] ([EmpresaId] INTEGER, [FEFechaAlta] TEXT, [FECabId] INTEGER,
   [FECabEstadoFactura] TEXT, [FEError] TEXT, [FECabAptaResumen] INTEGER, [FECabSuperaTope] INTEGER,
   [FECabFechaResumen] TEXT, [FECabTmstFirma] TEXT,
   [FEIDDocTipoCFE] INTEGER, [FEIDDocSerie] TEXT, [FEIDDocNro] INTEGER, [FEIDDocFchEmis] TEXT,
   [FEEMIRUCEmisor] INTEGER, [FEEMICorreoEmisor] TEXT,
   [FERECTipoDocRecep] INTEGER, [FERECCodPaisRecep] TEXT, [FERECDocRecep] TEXT, [FECorreoReceptor] TEXT,
   [FETOTTpoMoneda] TEXT, [FETOTTpoCambio] NUMERIC, [FETOTMntNoGrv] NUMERIC, [FETOTMntExpoyAsim] NUMERIC,
   [FETOTMntImpuestoPerc] NUMERIC, [FETOTMntIVaenSusp] NUMERIC, [FETOTMntNetoIvaTasaMin] NUMERIC,
   [FETOTMntNetoIVATasaBasica] NUMERIC, [FETOTMntNetoIVAOtra] NUMERIC, [FETOTMntTotal] NUMERIC,
   [FETOTMntTotRetenido] NUMERIC, [FETOTMontoNF] NUMERIC, [FETOTMntPagar] NUMERIC,
   [FECAENA] INTEGER, [FECAEDnro] INTEGER, [FECAEHnro] INTEGER, [FECAEFA] TEXT, [FECAEFVD] TEXT,
   [FEAdenda] TEXT, [FEXMLFirmadoSinSobre] TEXT, [FEXMLFirmadoSinSobreAdenda] TEXT, [FEHash] TEXT,
   [FEQRLink] TEXT, [FEQRImage] TEXT, [FEQRImageName] TEXT, [FEQRImageType] TEXT,
   [SobreId] INTEGER, [FENroOrdId] INTEGER, [FEEstadoEntreEmpresas] TEXT, [SobreEEId] INTEGER, [FENroOrdIdEE] INTEGER,
   PRIMARY KEY ([EmpresaId], [FEFechaAlta], [FECabId]));
CREATE VIEW [e-fact_CFELocal] AS SELECT * FROM [FEFactura];
CREATE TABLE [Sobre] ([EmpresaId] INTEGER, [SobreId] INTEGER, [SobreFecha] TEXT, [SobreFechaHora] TEXT,
   [SobreXMLGenerado] TEXT, [SobreEnviado] INTEGER, [SobreEstado] TEXT, [SobreErrorWS] TEXT,
   [SobreRespuestaDGI] TEXT, [SobreIdReceptor] INTEGER, [SobreConsultaParm] TEXT,
   [SobreConsultaFechaHora] TEXT, [SobreConsultaRealizada] INTEGER,
   PRIMARY KEY ([EmpresaId], [SobreId]));
CREATE TABLE [SobreRechazoDGI] ([EmpresaId] INTEGER, [SobreId] INTEGER, [SobreMotivo] TEXT, [SobreGlosa] TEXT,
   PRIMARY KEY ([EmpresaId], [SobreId], [SobreMotivo]));
CREATE TABLE [SobreEE] ([EmpresaId] INTEGER, [SobreEEId] INTEGER, [SobreEEIdEmisor] INTEGER, [SobreEEFecha] TEXT,
   [SobreEEFechaHora] TEXT, [SobreEEXMLGenerado] TEXT, [SobreEEIdReceptor] INTEGER, [SobreEEEnviado] INTEGER,
   [SobreEEEstado] TEXT, [SobreEEACKSobreRecGen] INTEGER, [SobreEEACKCFERecGen] INTEGER, [SobreEEACKSobre] TEXT,
   [SobreEEACKCFE] TEXT, [SobreEECorreoOrigen] TEXT, [SobreEECorreoDestinatario] TEXT, [SobreEERUTEmisor] INTEGER,
   [SobreEERUTReceptor] INTEGER,
   PRIMARY KEY ([EmpresaId], [SobreEEId]));
