-- Stand-in do Gestor ERP: tabelas que o mapeamento do stand-in (tabela = classe, coluna = propriedade)
-- e a Central usam, mais SefazNFe, o estado da SEFAZ simulada por NFeUtil.
CREATE TABLE IF NOT EXISTS Configuracao (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  CNPJ_CPF VARCHAR(18)
);

CREATE TABLE IF NOT EXISTS NotaFiscalSerie (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Serie INT NOT NULL
);

CREATE TABLE IF NOT EXISTS NotaFiscal (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Numero INT NOT NULL,
  Serie INT REFERENCES NotaFiscalSerie (Id),
  Status INT NOT NULL DEFAULT 0,
  DataEmissao DATETIME NOT NULL,
  ChaveAcesso VARCHAR(44),
  Protocolo VARCHAR(20),
  RetornoWebservice VARCHAR(255),
  XML MEDIUMTEXT,
  JustificativaCancelamento VARCHAR(255),
  cStatCancelamento INT NOT NULL DEFAULT 0,
  ProtocoloCancelamento VARCHAR(20),
  XML_Cancelamento TEXT,
  ChaveCancelamento VARCHAR(60)
);

CREATE TABLE IF NOT EXISTS NotaFiscalInutilizacao (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  DataInutilizacao DATETIME NOT NULL,
  NumeroInicial INT NOT NULL,
  NumeroFinal INT NOT NULL,
  Serie INT REFERENCES NotaFiscalSerie (Id),
  Justificativa VARCHAR(255),
  Protocolo VARCHAR(20),
  ChaveAcessoEvento VARCHAR(60),
  RetornoWS VARCHAR(255),
  XML TEXT,
  Status INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS VendaPDV (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  DataVenda DATETIME NOT NULL,
  Total DECIMAL(12, 2) NOT NULL,
  Sincronizada TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS SefazNFe (
  ChaveAcesso VARCHAR(44) PRIMARY KEY,
  Protocolo VARCHAR(20) NOT NULL,
  Cancelada TINYINT(1) NOT NULL DEFAULT 0
);
