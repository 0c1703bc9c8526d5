-- job 16: sign-in rows (AccountManager) of its own staff in BraveRelDemo (tests/data/BraveRelDemo/16_staff.sql),
-- as the program reads them for power checks (Account.isCheckPower: Type 3 = staff, powers from the staff's roles).
INSERT INTO [AccountManager] ([ID], [ManufacturersId], [Account], [Password], [Type], [IsBan], [ParentId],
    [IsMultiLevel], [MaxAccountCount], [MaxLevel], [Phone], [MaxMultiAccountCount])
VALUES ('c1600000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', 'c16lead', '3pv1ZD6r+A9KVv2ju7hEgw==',
        3, 0, '11111111-1111-1111-1111-111111111111', 0, 0, 0, '13900001601', 0)
GO
