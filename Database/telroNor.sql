-- telroNor.sql : base schema of the telroNor database (T-SQL, SQL Server).
-- Holds the tables the code reads or writes that no code creates, with the columns the code uses,
-- the column labels (MS_Description) read back by CBDD.GetDescriptionFields, and the reference rows
-- the jobs need (civilités, France, the central FTP/web servers at 127.0.0.1, the establishment code).
-- Tables and views the code creates itself (AlterBaseTelronor, ManageConfig, CBDD log tables other
-- than Errors/Journal, csCommonAdoAccomp, ...) are left to that code.
-- Loaded by stubs/start-sqlserver.sh through the TDS endpoint, connected to master, when the database
-- telroNor does not exist yet: the file creates the database itself.
-- Statements are separated by GO lines (one statement per group). File encoding: UTF-8.

CREATE DATABASE [telroNor]
GO
USE [telroNor]
GO

CREATE TABLE [Clients] (
    [id_cli] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [badge_cli] [nvarchar](20) NULL,
    [cnil_cli] [nvarchar](20) NULL,
    [TypeFidel_cli] [varchar](60) NOT NULL DEFAULT (N'_Générale_'),
    [civilite_cli] [int] NULL,
    [sexe_cli] [varchar](1) NULL,
    [nom_cli] [nvarchar](50) NULL,
    [prenom_cli] [nvarchar](50) NULL,
    [naissance_cli] [datetime] NULL,
    [age_cli] AS (datediff(year,[naissance_cli],getdate())),
    [fete_cli] [datetime] NULL,
    [adresse_cli] [nvarchar](100) NULL,
    [adresse_2_cli] [nvarchar](100) NULL,
    [cp_cli] [nvarchar](10) NULL,
    [ville_cli] [nvarchar](50) NULL,
    [pays_cli] [int] NULL DEFAULT (1),
    [gsm_cli] [nvarchar](20) NULL,
    [gsm_invalide_cli] [bit] NOT NULL DEFAULT (0),
    [mail_cli] [nvarchar](100) NULL,
    [mail_invalide_cli] [bit] NOT NULL DEFAULT (0),
    [npai_cli] [bit] NOT NULL DEFAULT (0),
    [date_npai_cli] [datetime] NULL,
    [societe_cli] [nvarchar](50) NULL,
    [activite_cli] [int] NULL,
    [groupe_cli] [int] NULL,
    [comment_cli] [nvarchar](max) NULL,
    [facebook_cli] [varchar](60) NULL,
    [twitter_cli] [varchar](60) NULL,
    [photo_cli] [image] NULL,
    [solde_cli] [decimal](18, 2) NOT NULL DEFAULT (0),
    [points_cli] [int] NOT NULL DEFAULT (0),
    [solde_entree_cli] [decimal](18, 2) NOT NULL DEFAULT (0),
    [points_entree_cli] [int] NOT NULL DEFAULT (0),
    [fid_seuil_cli] [int] NOT NULL DEFAULT (0),
    [creation_cli] [datetime] NULL,
    [maj_cli] [datetime] NULL,
    [derniere_visite_cli] [datetime] NULL,
    [DateValideBadge_cli] [datetime] NULL,
    [date_devalide] [datetime] NULL,
    [statut_cli] [int] NULL,
    [stop_sms_cli] [int] NOT NULL DEFAULT (0),
    [need_sync_cli] [bit] NOT NULL DEFAULT (1),
    [soundex_cli] [nvarchar](50) NULL,
    [etablissement_cli] [nvarchar](50) NOT NULL DEFAULT (''),
    [id_caisse_cli] [int] NULL,
    [id_caisse_str_cli] [varchar](60) NULL,
    [web_password_cli] [varchar](100) NULL,
    [web_sync_cli] [bit] NOT NULL DEFAULT (0),
    [web_status_cli] [varchar](20) NULL,
    [web_cnil_cli] [varchar](20) NULL,
    [web_sent_mail_cli] [bit] NOT NULL DEFAULT (0),
    [web_deleted_cli] [bit] NOT NULL DEFAULT (0),
    [web_date_deleted_cli] [datetime] NULL,
    [web_date_visite_cli] [datetime] NULL
)
GO

CREATE TABLE [historique] (
    [id_his] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [client_his] [int] NOT NULL,
    [date_his] [datetime] NOT NULL,
    [type_his] [int] NOT NULL,
    [infos_his] [nvarchar](1000) NULL,
    [valeur_his] [float] NULL DEFAULT (0),
    [solde_his] [decimal](15, 5) NOT NULL DEFAULT (0),
    [valeur_point_his] [decimal](15, 5) NOT NULL DEFAULT (0),
    [utilise_his] [bit] NOT NULL DEFAULT (0),
    [date_utilise_his] [datetime] NULL,
    [designation_his] [varchar](60) NOT NULL DEFAULT (''),
    [user_his] [varchar](60) NOT NULL DEFAULT (''),
    [poste_his] [varchar](60) NOT NULL DEFAULT (''),
    [hide_media] [bit] NOT NULL DEFAULT (0)
)
GO

CREATE TABLE [Cheques] (
    [id_chq] [bigint] IDENTITY(1,1) NOT NULL,
    [date_chq] [datetime] NULL,
    [client_chq] [int] NULL,
    [date_validite_chq] [datetime] NULL,
    [cadeau_chq] [nvarchar](255) NULL,
    [valeur_chq] [varchar](100) NULL,
    [real_id_chq] [bigint] NULL,
    [utilise_chq] [smallint] NOT NULL DEFAULT (0),
    [hide_media] [bit] NOT NULL DEFAULT (0),
    [date_utilise_chq] [datetime] NULL,
    [campagne_manuelle_chq] [bit] NOT NULL DEFAULT (0),
    [Etab_scan_chq] [varchar](60) NOT NULL DEFAULT ('Origine')
)
GO

CREATE TABLE [parametres_communs] (
    [nom_param] [nvarchar](255) NOT NULL,
    [str_param] [nvarchar](max) NULL,
    [img_param] [image] NULL,
    [Poste] [varchar](255) NOT NULL DEFAULT ('ALL'),
    [TypeFidel] [varchar](60) NULL,
    [TexteRtf] [text] NULL
)
GO

CREATE TABLE [utilisateurs] (
    [id_user] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [nom_user] [nvarchar](50) NOT NULL,
    [pass_user] [varchar](50) NULL,
    [system] [int] NOT NULL DEFAULT (0),
    [pref_user] [bit] NOT NULL DEFAULT (0),
    [stat_user] [bit] NOT NULL DEFAULT (0),
    [list_user] [bit] NOT NULL DEFAULT (0),
    [cal_user] [bit] NOT NULL DEFAULT (0),
    [sms_user] [bit] NOT NULL DEFAULT (0),
    [mail_user] [bit] NOT NULL DEFAULT (0),
    [histo_cli_user] [bit] NOT NULL DEFAULT (0),
    [del_cli_user] [bit] NOT NULL DEFAULT (0),
    [mod_cli_user] [bit] NOT NULL DEFAULT (0),
    [credit_fid_user] [bit] NOT NULL DEFAULT (0),
    [debit_fid_user] [bit] NOT NULL DEFAULT (0),
    [export_user] [bit] NOT NULL DEFAULT (0),
    [sql_request] [bit] NOT NULL DEFAULT (0),
    [mode_caissier] [bit] NOT NULL DEFAULT (0),
    [mode_admin] [bit] NULL DEFAULT (0),
    [mode_normal] [bit] NULL DEFAULT (0),
    [mode_borne] [bit] NULL DEFAULT (0)
)
GO

CREATE TABLE [civilites] (
    [id_civ] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [lib_civ] [nvarchar](50) NOT NULL,
    [sexe_civ] [varchar](1) NULL
)
GO

CREATE TABLE [pays] (
    [id_pays] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [lib_pays] [nvarchar](50) NOT NULL,
    [indicatif_pays] [int] NULL
)
GO

CREATE TABLE [groupes] (
    [id_group] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [lib_group] [nvarchar](50) NOT NULL
)
GO

CREATE TABLE [activites] (
    [id_activ] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [lib_activ] [nvarchar](50) NOT NULL
)
GO

CREATE TABLE [filtres] (
    [id_filtre] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [id_etab] [int] NULL DEFAULT (0),
    [nom_filtre] [varchar](50) NULL,
    [sql_filtre] [text] NULL,
    [sql_text] [text] NULL,
    [sql_request] [bit] NOT NULL DEFAULT (0),
    [mod_filtre] [bit] NOT NULL DEFAULT (1)
)
GO

CREATE TABLE [models_sms] (
    [id_model_sms] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [nom_model_sms] [nvarchar](50) NOT NULL,
    [val_model_sms] [nvarchar](max) NULL
)
GO

CREATE TABLE [jobs_manuels] (
    [id_job] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [type_job] [int] NOT NULL,
    [date_job] [datetime] NOT NULL,
    [modele_job] [nvarchar](max) NULL,
    [clients_job] [nvarchar](max) NULL,
    [designation_job] [varchar](60) NOT NULL DEFAULT (''),
    [sent_job] [bit] NOT NULL DEFAULT (0)
)
GO

CREATE TABLE [EtablissementsAutorises] (
    [Id_etab] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code_etab] [int] NOT NULL,
    [Societe_etab] [varchar](100) NOT NULL,
    [Share_cheque_etab] [int] NOT NULL DEFAULT (0)
)
GO

CREATE TABLE [Errors] (
    [Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] [smalldatetime] NOT NULL,
    [Machine] [varchar](60) NOT NULL DEFAULT (''),
    [ApplicationSource] [varchar](60) NOT NULL,
    [Source] [varchar](100) NOT NULL,
    [Message] [text] NOT NULL,
    [Stack] [text] NOT NULL
)
GO

CREATE TABLE [Journal] (
    [Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] [smalldatetime] NOT NULL,
    [Machine] [varchar](60) NOT NULL DEFAULT (''),
    [ApplicationSource] [varchar](60) NOT NULL,
    [Source] [varchar](100) NOT NULL,
    [Message] [text] NOT NULL
)
GO

-- Column labels of Clients, in the form CBDD.SetDescriptionField writes them.
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Code', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'id_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Badge', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'badge_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'N° CNIL', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'cnil_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Fidélisation', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'TypeFidel_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Civilité', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'civilite_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Sexe', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'sexe_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Nom', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'nom_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Prénom', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'prenom_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Naissance', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'naissance_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Age', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'age_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Fête', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'fete_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Adresse', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'adresse_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Adresse (suite)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'adresse_2_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Code postal', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'cp_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Ville', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'ville_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Pays', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'pays_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Portable', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'gsm_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Portable invalide', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'gsm_invalide_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'E-mail', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'mail_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'E-mail invalide', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'mail_invalide_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'NPAI', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'npai_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Date NPAI', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'date_npai_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Société', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'societe_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Activité', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'activite_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Groupe', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'groupe_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Commentaires', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'comment_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Facebook', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'facebook_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Twitter', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'twitter_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Photo', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'photo_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Solde', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'solde_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Points', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'points_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Solde entrées', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'solde_entree_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Points entrées', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'points_entree_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Seuil fidélité', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'fid_seuil_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Créé le', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'creation_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Modifié le', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'maj_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Dernière visite', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'derniere_visite_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Validité Badge', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'DateValideBadge_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Dévalidé', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'date_devalide'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Statut', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'statut_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Stop Sms', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'stop_sms_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'A synchroniser', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'need_sync_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Soundex', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'soundex_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Etablissement', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'etablissement_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Identifiant Caisse', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'id_caisse_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Identifiant Caisse <string>', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'id_caisse_str_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Mot de passe WEB', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'web_password_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Synchro WEB', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'web_sync_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Confirmé WEB', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'web_status_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Client WEB', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'web_cnil_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Mail WEB envoyé', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'web_sent_mail_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Supprimé WEB', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'web_deleted_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Supprimé WEB le', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'web_date_deleted_cli'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Visite WEB', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Clients', @level2type=N'COLUMN', @level2name=N'web_date_visite_cli'
GO

-- Reference rows. Identity order matters: civilité ids 1 Mlle, 2 M., 3 Mme, 4 AUTRE (016 and 011 write
-- these ids), pays id 1 = France (the default pays_cli).
INSERT INTO [civilites] ([lib_civ], [sexe_civ]) VALUES (N'Mlle', 'F')
GO
INSERT INTO [civilites] ([lib_civ], [sexe_civ]) VALUES (N'M.', 'M')
GO
INSERT INTO [civilites] ([lib_civ], [sexe_civ]) VALUES (N'Mme', 'F')
GO
INSERT INTO [civilites] ([lib_civ], [sexe_civ]) VALUES (N'AUTRE', 'X')
GO
INSERT INTO [pays] ([lib_pays], [indicatif_pays]) VALUES (N'FRANCE', 33)
GO

-- Settings the code cannot create itself without a host of its own: the central FTP and web servers
-- (stand-ins on 127.0.0.1), the FTP account, and the establishment code (id_cli) the sync and backup
-- jobs need (SynchronizeWo stops when it is 0).
INSERT INTO [parametres_communs] ([nom_param], [str_param], [Poste]) VALUES (N'ServeurFtp1', N'127.0.0.1', 'ALL')
GO
INSERT INTO [parametres_communs] ([nom_param], [str_param], [Poste]) VALUES (N'ServeurFtp2', N'127.0.0.1', 'ALL')
GO
INSERT INTO [parametres_communs] ([nom_param], [str_param], [Poste]) VALUES (N'ServeurFtp1Actif', N'1', 'ALL')
GO
INSERT INTO [parametres_communs] ([nom_param], [str_param], [Poste]) VALUES (N'UserFtp1', N'Client', 'ALL')
GO
INSERT INTO [parametres_communs] ([nom_param], [str_param], [Poste]) VALUES (N'PassWordFtp1', N'client', 'ALL')
GO
INSERT INTO [parametres_communs] ([nom_param], [str_param], [Poste]) VALUES (N'ServeurWeb1', N'127.0.0.1', 'ALL')
GO
INSERT INTO [parametres_communs] ([nom_param], [str_param], [Poste]) VALUES (N'ServeurWeb2', N'127.0.0.1', 'ALL')
GO
INSERT INTO [parametres_communs] ([nom_param], [str_param], [Poste]) VALUES (N'id_cli', N'1', 'ALL')
GO
