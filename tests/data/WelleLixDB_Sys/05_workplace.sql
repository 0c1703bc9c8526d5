-- job 5 (workplace and home figures): the seed manufacturer's app update settings (AppUpdateConfig):
-- iOS 2.0.1 under review (IsVerify) with the scan button hidden, Android 2.0.0 whose package is not on the download host.
-- EnableState/IsVerify are read by the DAL (AccountDal.GetAppUpdateConfig) but not yet in the schema script
-- (schema-requests.md): they are set only where the table has them.

INSERT INTO [AppUpdateConfig] ([ManufacturesId], [UpdateAniord], [Updateios], [PackageName], [DownAniordUrl], [DownIOSUrl],
    [VersionAniord], [VersionIOS], [Remark], [IsForcedUpdate], [IsHiddenScanCodeIOS])
VALUES ('11111111-1111-1111-1111-111111111111', 1, 1, 'demo-2.0.0.apk', 'http://127.0.0.1:8080/AppDownload/',
        'itms-services://?action=download-manifest&url=demo.plist', '2.0.0', '2.0.1', N'修复已知问题', 1, 1)
GO

IF (SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA IN ('dbo', LOWER(DB_NAME()))
    AND LOWER(TABLE_NAME) = 'appupdateconfig' AND LOWER(COLUMN_NAME) IN ('enablestate', 'isverify')) = 2
    EXEC('UPDATE [AppUpdateConfig] SET [EnableState] = 1, [IsVerify] = 1 WHERE [ManufacturesId] = ''11111111-1111-1111-1111-111111111111''')
GO
