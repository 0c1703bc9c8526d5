-- job 26 (customer service chat): rows of its own in BraveRelDemo.
--   CustomerData c2600000-...-0001 客服客户甲 (direct customer of the seed manufacturer).
--   CustomerServiceRecord to 客服客户甲 from the seed manufacturer: 626001 and 626002 unread, 626003 read, 626004 unread but
--   withdrawn (Release 0); 626005 from 客服客户甲 to the manufacturer (unread, not the customer's).

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c2600000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'客服客户甲', 'C2601', 11, 1101, 110101,
        N'北京市东城区二十六号', '2019-01-01', '2030-12-31', N'郑二六', '13900002601', 'kefu2601', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

SET IDENTITY_INSERT [CustomerServiceRecord] ON
INSERT INTO [CustomerServiceRecord] ([Id], [SenderUserId], [TargetUserId], [SendContent], [SendTime], [ReceiptTime], [IsRead], [Remark], [Release])
VALUES (626001, '11111111-1111-1111-1111-111111111111', 'c2600000-0000-0000-0000-000000000001', N'您好', '2019-06-01 10:00', NULL, 0, '', 1),
       (626002, '11111111-1111-1111-1111-111111111111', 'c2600000-0000-0000-0000-000000000001', N'新品到了', '2019-06-01 10:05', NULL, 0, '', 1),
       (626003, '11111111-1111-1111-1111-111111111111', 'c2600000-0000-0000-0000-000000000001', N'已读消息', '2019-05-01 10:00', '2019-05-01 11:00', 1, '', 1),
       (626004, '11111111-1111-1111-1111-111111111111', 'c2600000-0000-0000-0000-000000000001', N'撤回消息', '2019-06-01 10:10', NULL, 0, '', 0),
       (626005, 'c2600000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'在吗', '2019-06-01 09:55', NULL, 0, '', 1)
SET IDENTITY_INSERT [CustomerServiceRecord] OFF
GO
