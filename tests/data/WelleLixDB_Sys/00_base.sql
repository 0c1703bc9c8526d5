-- BASE seed of WelleLixDB_Sys (other seed files may rely on these rows, ids never change).
-- Holds: the seed manufacturer (ManufacturersData Id 11111111-1111-1111-1111-111111111111, contract ended 2020-01-01:
-- Account.ContractExpiresCheck refuses every sign-in of its accounts), its database (sys_dbManager ID 1 -> BraveRelDemo),
-- its non-standard powers (Power: 910 = agreement content), and three sign-in accounts (AccountManager):
--   11111111-1111-1111-1111-111111111111  demo       / demo123   Type 1 manufacturer   phone 13800000001
--   22222222-2222-2222-2222-222222222222  demostaff  / staff123  Type 3 staff          phone 13800000002
--   33333333-3333-3333-3333-333333333333  democust   / cust123   Type 2 customer       phone 13800000003
-- Passwords are stored as the program stores them: MD5encryption.MD5(plain) (base64 of the MD5 digest).
-- More powers for a test: INSERT your own Power row for the same ManufacturersId (the checks count matching rows).

INSERT INTO [ManufacturersData] ([Id], [Account], [Password], [Name], [Phone], [Email], [IsMultiLevel], [MaxLevel], [LevelNum],
    [Release], [MaxAccountCount], [MaxMultiAccountCount], [MaxAgencyCount], [MaxMultiSKUProCount], [MaxSupplierCount],
    [ContractBeginTime], [ContractEndTime], [FunctionType], [IsLoginDomain], [Description])
VALUES ('11111111-1111-1111-1111-111111111111', 'demo', 'Yswti0vy2HKBINBSFjp33w==', N'演示厂家', '13800000001', 'demo@example.com',
    1, 3, 1, 1, 100, 100, 100, 1000, 10, '2019-01-01', '2020-01-01', 0, 0, N'演示厂家')
GO

INSERT INTO [sys_dbManager] ([ID], [MID], [ConnectionString], [DbName])
VALUES (1, '11111111-1111-1111-1111-111111111111', '', 'BraveRelDemo')
GO

INSERT INTO [Power] ([Id], [ManufacturersId], [PowerNos], [IsEnable])
VALUES ('11111111-1111-1111-1111-0000000000a1', '11111111-1111-1111-1111-111111111111', '910', 1)
GO

INSERT INTO [AccountManager] ([ID], [ManufacturersId], [Account], [Password], [Type], [IsBan], [ParentId],
    [IsMultiLevel], [MaxAccountCount], [MaxLevel], [Phone], [MaxMultiAccountCount])
VALUES ('11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'demo', 'Yswti0vy2HKBINBSFjp33w==',
        1, 0, '00000000-0000-0000-0000-000000000000', 1, 100, 3, '13800000001', 100),
       ('22222222-2222-2222-2222-222222222222', '11111111-1111-1111-1111-111111111111', 'demostaff', '3pv1ZD6r+A9KVv2ju7hEgw==',
        3, 0, '11111111-1111-1111-1111-111111111111', 0, 0, 0, '13800000002', 0),
       ('33333333-3333-3333-3333-333333333333', '11111111-1111-1111-1111-111111111111', 'democust', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        2, 0, '11111111-1111-1111-1111-111111111111', 0, 0, 0, '13800000003', 0)
GO
