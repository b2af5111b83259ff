-- The example's data: one company, its parameters (DIRECTORIOESQUEMAS and URL_DGI are added by the program), a CAE range for each type, a UI value and two pending invoices.
INSERT INTO [Empresa] VALUES (1, 219999830019, 'efactura-ejemplo');
INSERT INTO [Parametro] VALUES ('NAMESPACECFE', 'http://cfe.dgi.gub.uy'), ('CFEVer', '1.0'), ('SOBRE_VERSION', '1.0'),
   ('SOBRE_CARATULA_VERSION', '1.0'), ('RUT_DGI', '214844360018'), ('TOPE_UI', '5000'), ('CNCertName', 'localhost');
INSERT INTO [UnidadIndexada] VALUES ('2026-01-01 00:00:00', 6.3);
INSERT INTO [CAES] ([EmpresaId], [CAERucE], [CAETCFE], [CAESerie], [CAEDNro], [CAEHNro], [CAEFA], [CAEFVD], [CAENA]) VALUES
   (1, 219999830019, 101, 'A', 1, 1000, '2026-01-01 00:00:00', '2099-12-31 00:00:00', 90260000001),
   (1, 219999830019, 111, 'A', 1, 1000, '2026-01-01 00:00:00', '2099-12-31 00:00:00', 90260000002);
INSERT INTO [FEFactura] ([EmpresaId], [FEFechaAlta], [FECabId], [FECabEstadoFactura], [FEIDDocTipoCFE], [FEIDDocFchEmis],
   [FEEMIRUCEmisor], [FERECTipoDocRecep], [FERECCodPaisRecep], [FERECDocRecep], [FETOTTpoMoneda], [FETOTTpoCambio],
   [FETOTMntNoGrv], [FETOTMntExpoyAsim], [FETOTMntImpuestoPerc], [FETOTMntIVaenSusp], [FETOTMntNetoIvaTasaMin],
   [FETOTMntNetoIVATasaBasica], [FETOTMntNetoIVAOtra], [FETOTMntTotal], [FETOTMntTotRetenido], [FETOTMontoNF], [FETOTMntPagar]) VALUES
   (1, '2026-01-02 00:00:00', 1, 'PE', 101, '2026-01-02 00:00:00', 219999830019, 0, '', '', 'UYU', 1, 0, 0, 0, 0, 0, 1000, 0, 1220, 0, 0, 1220),
   (1, '2026-01-02 00:00:00', 2, 'PE', 111, '2026-01-02 00:00:00', 219999830019, 2, 'UY', '211003420017', 'UYU', 1, 0, 0, 0, 0, 0, 2000, 0, 2440, 0, 0, 2440);
