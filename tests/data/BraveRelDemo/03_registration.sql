-- job 3 (registration and passwords by SMS code): rows of its own in BraveRelDemo.
--   CustomerData a3000000-...-0001 pwdcust03 (phone 13900000301), a3000000-...-0002 guest0301 (phone 13900000302),
--   both direct customers of the seed manufacturer at level 1 (sign-in rows: tests/data/WelleLixDB_Sys/03_registration.sql).
--   SMSLog a3000000-...-00e1: a registration code 246810 sent to 13900000309 in 2020 (long expired).

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('a3000000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'密码客户03', 'C0301', 11, 1101, 110101,
        N'北京市东城区三号', '2019-01-01', '2030-12-31', N'赵六', '13900000301', 'pwdcust03', 'lw21rfw0ncgqmjztYot4zA==',
        '2019-01-01', 1, 0, 1, 0, 0, 2, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('a3000000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'游客03', 'C0302', 11, 1101, 110101,
        N'北京市东城区四号', '2019-01-01', '2030-12-31', N'钱七', '13900000302', 'guest0301', '/PQWV/AviBN6G88GijLAow==',
        '2019-01-01', 1, 0, 1, 0, 0, 2, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [SMSLog] ([Id], [ManufacturersId], [CustomerId], [SendTime], [SendContent], [Received], [Result], [State], [Times],
    [Description], [ActionCode], [ActionName])
VALUES ('a3000000-0000-0000-0000-0000000000e1', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        '2020-01-01 10:00:00', '246810(你的手机验证码),如非本人操作请忽略.【演示厂家有限公司】', '13900000309', '246810', 1, 1, '',
        'SMSToRegister', '')
GO
