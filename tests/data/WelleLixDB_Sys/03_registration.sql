-- job 3 (registration and passwords by SMS code): rows of its own in WelleLixDB_Sys.
-- SMS credit of the seed manufacturer (SMSBll.CheckSendLogic needs a released SMSBalance row with SurplusQty > 0),
-- and the sign-in accounts of the two customers in tests/data/BraveRelDemo/03_registration.sql:
--   a3000000-0000-0000-0000-000000000001  pwdcust03 / old123 (password changed by the tests)  phone 13900000301
--   a3000000-0000-0000-0000-000000000002  guest0301 / guest123 (a "guest" account: may not change its password)

INSERT INTO [SMSBalance] ([Id], [ManufacturersId], [CustomerId], [TotalQty], [SurplusQty], [Creater], [CreatedDate], [Release])
VALUES ('a3000000-0000-0000-0000-0000000000b1', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        100000, 100000, 'seed', '2019-01-01', 1)
GO

INSERT INTO [AccountManager] ([ID], [ManufacturersId], [Account], [Password], [Type], [IsBan], [ParentId],
    [IsMultiLevel], [MaxAccountCount], [MaxLevel], [Phone], [MaxMultiAccountCount])
VALUES ('a3000000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', 'pwdcust03', 'lw21rfw0ncgqmjztYot4zA==',
        2, 0, '11111111-1111-1111-1111-111111111111', 0, 0, 0, '13900000301', 0),
       ('a3000000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', 'guest0301', '/PQWV/AviBN6G88GijLAow==',
        2, 0, '11111111-1111-1111-1111-111111111111', 0, 0, 0, '13900000302', 0)
GO
