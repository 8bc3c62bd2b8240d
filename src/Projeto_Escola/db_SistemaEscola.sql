-- Esquema do banco db_SistemaEscola (SQL Server) e os dados iniciais de que o sistema precisa.

CREATE TABLE [dbo].[tb_aluno] (
    [cdAluno] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [matricula] INT NOT NULL,
    [aluno] NVARCHAR(100) NULL,
    [email] NVARCHAR(100) NULL,
    [telefone] NVARCHAR(20) NULL,
    [dataNascimento] DATETIME NOT NULL,
    [logTime] DATETIME NOT NULL,
    [cdUsuario] INT NOT NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_aluno_turma] (
    [cdAluno] INT NOT NULL,
    [cdTurma] INT NOT NULL,
    PRIMARY KEY ([cdAluno], [cdTurma])
);

CREATE TABLE [dbo].[tb_bimestre] (
    [cdBimestre] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [bimestre] NVARCHAR(50) NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_boletim] (
    [cdBoletim] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [cdAluno] INT NOT NULL,
    [cdNota] INT NOT NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_materia] (
    [cdMateria] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [materia] NVARCHAR(100) NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_nota] (
    [cdNota] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [cdBimestre] INT NOT NULL,
    [cdMateria] INT NOT NULL,
    [cdAluno] INT NOT NULL,
    [cdTurma] INT NOT NULL,
    [nota] DECIMAL(5,2) NOT NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_permissao] (
    [cdPermissao] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [caminho] NVARCHAR(200) NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_professor] (
    [cdProfessor] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [professor] NVARCHAR(100) NULL,
    [email] NVARCHAR(100) NULL,
    [telefone] NVARCHAR(20) NULL,
    [dataNascimento] DATETIME NOT NULL,
    [logTime] DATETIME NOT NULL,
    [cdUsuario] INT NOT NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_tipoUsuario] (
    [cdTipoUsuario] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [tipoUsuario] NVARCHAR(50) NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_turma] (
    [cdTurma] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [cdAluno] INT NULL,
    [cdProfessor] INT NOT NULL,
    [turma] NVARCHAR(100) NULL,
    [anoLetivo] NVARCHAR(10) NULL,
    [serie] NVARCHAR(50) NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_usuario] (
    [cdUsuario] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [usuario] NVARCHAR(100) NULL,
    [email] NVARCHAR(100) NULL,
    [senha] NVARCHAR(100) NULL,
    [cdTipoUsuario] INT NOT NULL,
    [deleted] BIT NOT NULL
);

CREATE TABLE [dbo].[tb_usuario_permissao] (
    [cdPermissao] INT NOT NULL,
    [cdUsuario] INT NOT NULL,
    [caminho] NVARCHAR(200) NULL,
    PRIMARY KEY ([cdPermissao], [cdUsuario])
);
-- Tipos de usuário: 1 administrador, 2 comum (Page_Usuario grava 1 quando cblTipoUsuario está marcado, senão 2)
INSERT INTO [dbo].[tb_tipoUsuario] ([tipoUsuario], [deleted]) VALUES (N'Administrador', 0);
INSERT INTO [dbo].[tb_tipoUsuario] ([tipoUsuario], [deleted]) VALUES (N'Comum', 0);

INSERT INTO [dbo].[tb_bimestre] ([bimestre], [deleted]) VALUES (N'1º Bimestre', 0);
INSERT INTO [dbo].[tb_bimestre] ([bimestre], [deleted]) VALUES (N'2º Bimestre', 0);
INSERT INTO [dbo].[tb_bimestre] ([bimestre], [deleted]) VALUES (N'3º Bimestre', 0);
INSERT INTO [dbo].[tb_bimestre] ([bimestre], [deleted]) VALUES (N'4º Bimestre', 0);

INSERT INTO [dbo].[tb_materia] ([materia], [deleted]) VALUES (N'Português', 0);
INSERT INTO [dbo].[tb_materia] ([materia], [deleted]) VALUES (N'Matemática', 0);
INSERT INTO [dbo].[tb_materia] ([materia], [deleted]) VALUES (N'História', 0);
INSERT INTO [dbo].[tb_materia] ([materia], [deleted]) VALUES (N'Ciências', 0);

-- Uma permissão por página
INSERT INTO [dbo].[tb_permissao] ([caminho], [deleted]) VALUES (N'Page_Home.aspx', 0);
INSERT INTO [dbo].[tb_permissao] ([caminho], [deleted]) VALUES (N'Page_Aluno.aspx', 0);
INSERT INTO [dbo].[tb_permissao] ([caminho], [deleted]) VALUES (N'Page_Professor.aspx', 0);
INSERT INTO [dbo].[tb_permissao] ([caminho], [deleted]) VALUES (N'Page_Turma.aspx', 0);
INSERT INTO [dbo].[tb_permissao] ([caminho], [deleted]) VALUES (N'Page_Nota.aspx', 0);
INSERT INTO [dbo].[tb_permissao] ([caminho], [deleted]) VALUES (N'Page_Usuario.aspx', 0);
INSERT INTO [dbo].[tb_permissao] ([caminho], [deleted]) VALUES (N'Page_Perfil.aspx', 0);
INSERT INTO [dbo].[tb_permissao] ([caminho], [deleted]) VALUES (N'Page_Boletim.aspx', 0);

-- Administrador, com permissão em todas as páginas
INSERT INTO [dbo].[tb_usuario] ([usuario], [email], [senha], [cdTipoUsuario], [deleted]) VALUES (N'Administrador', N'admin@escola.com.br', N'admin123', 1, 0);
INSERT INTO [dbo].[tb_usuario_permissao] ([cdPermissao], [cdUsuario], [caminho])
    SELECT [cdPermissao], 1, [caminho] FROM [dbo].[tb_permissao];
