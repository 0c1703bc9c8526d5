-- job 11 (offline payments and deposits): rows of its own in BraveRelDemo.
--   CustomerData c1100000-...-0001 付款客户 (direct customer of the seed manufacturer, level 1), Deposit 500.00
--     OrderData 711000001 DD11000001 new, unpaid 100.00 (paid from the deposit by the test: deposit 500 -> 400, order paid)
--     OrderData 711000002 DD11000002 paid 90.00 (PaymentState 3): a check for a payment is refused (订单已付款)
--     OrderData 711000003 DD11000003 new, unpaid 800.00: more than the deposit, a deposit payment is refused
--     OrderData 711000004 DD11000004 new, unpaid 200.00: checks of the amount to pay (never paid)
--   CustomerData c1100000-...-0002 充值客户, Deposit 0, bank info 原开户名/原银行/6222000011110000 (SaveBankInfo changes it,
--     addProceedsData adds a recharge slip for it)
--   Both are bound to the staff 李四 at 2019-01-01 (BindStaffTime: the program writes it with every customer it creates;
--   CustomerData.Update writes it back and refuses an empty one).
--   BankAccountData 711001 工商银行 (in use), 711002 建设银行 (banned) of the seed manufacturer.

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source],
    [BankAccountName], [BankName], [BankAccount], [BindStaffTime])
VALUES ('c1100000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'付款客户', 'C1101', 11, 1101, 110101,
        N'北京市东城区十一号', '2019-01-01', '2030-12-31', N'赵付款', '13900001101', 'pay1101', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 500, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0,
        N'', N'', N'', '2019-01-01'),
       ('c1100000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'充值客户', 'C1102', 11, 1101, 110101,
        N'北京市东城区十二号', '2019-01-01', '2030-12-31', N'钱充值', '13900001102', 'pay1102', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0,
        N'原开户名', N'原银行', N'6222000011110000', '2019-01-01')
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (711000001, '11111111-1111-1111-1111-111111111111', 'c1100000-0000-0000-0000-000000000001', 'DD11000001', 100, 0, 100,
        1, 1, '2019-06-01 10:00:00', N'付款客户', N'', '2019-06-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0),
       (711000002, '11111111-1111-1111-1111-111111111111', 'c1100000-0000-0000-0000-000000000001', 'DD11000002', 90, 0, 90,
        3, 5, '2019-06-02 10:00:00', N'付款客户', N'', '2019-06-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0),
       (711000003, '11111111-1111-1111-1111-111111111111', 'c1100000-0000-0000-0000-000000000001', 'DD11000003', 800, 0, 800,
        1, 1, '2019-06-03 10:00:00', N'付款客户', N'', '2019-06-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0),
       (711000004, '11111111-1111-1111-1111-111111111111', 'c1100000-0000-0000-0000-000000000001', 'DD11000004', 200, 0, 200,
        1, 1, '2019-06-04 10:00:00', N'付款客户', N'', '2019-06-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (711000101, 711000001, 1002, 50, 50, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0),
       (711000201, 711000002, 1001, 90, 90, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0),
       (711000301, 711000003, 1001, 100, 100, 8, N'', 0, 1, 1, 301, 8, 1, 0, 0),
       (711000401, 711000004, 1001, 100, 100, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0)
GO

SET IDENTITY_INSERT [BankAccountData] ON
INSERT INTO [BankAccountData] ([Id], [ManufacturersId], [Name], [BankName], [BankAccount], [OrderIndex], [IsDefault], [IsBan], [Release], [CreateTime])
VALUES (711001, '11111111-1111-1111-1111-111111111111', N'演示厂家有限公司', N'工商银行', '6222000000001101', 1, 1, 0, 1, '2019-01-02'),
       (711002, '11111111-1111-1111-1111-111111111111', N'演示厂家有限公司', N'建设银行', '6227000000001102', 2, 0, 1, 1, '2019-01-03')
SET IDENTITY_INSERT [BankAccountData] OFF
GO

-- Customer c1100000-...-0003 多付客户 (deposit 0) with order 711000005 (100.00) paid 150.00 (confirmed slip 711000505):
-- UpdateProceeds moves the 50.00 above the sum to the deposit once.
INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source],
    [BankAccountName], [BankName], [BankAccount], [BindStaffTime])
VALUES ('c1100000-0000-0000-0000-000000000003', '11111111-1111-1111-1111-111111111111', N'多付客户', 'C1103', 11, 1101, 110101,
        N'北京市东城区十三号', '2019-01-01', '2030-12-31', N'孙多付', '13900001103', 'pay1103', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0,
        N'', N'', N'', '2019-01-01')
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (711000005, '11111111-1111-1111-1111-111111111111', 'c1100000-0000-0000-0000-000000000003', 'DD11000005', 100, 0, 100,
        3, 2, '2019-06-05 10:00:00', N'多付客户', N'', '2019-06-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (711000501, 711000005, 1001, 100, 100, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0)
GO

INSERT INTO [ProceedsData] ([Id], [OrderId], [OrderNo], [CustomerId], [ManufacturersId], [BankAccountId], [PaymentNo], [Money],
    [PaymentType], [ProceedsType], [LogTime], [CheckTime], [CreateTime], [State], [ProceedsInfo], [Remark], [Balance], [Release],
    [CreaterId], [CreaterName])
VALUES (711000505, 711000005, 'DD11000005', 'c1100000-0000-0000-0000-000000000003', '11111111-1111-1111-1111-111111111111', 711001,
        'SK11000505', 150, 1, 1, '2019-06-05', '2019-06-05', '2019-06-05', 2, 3, N'转账', 0, 1,
        'c1100000-0000-0000-0000-000000000003', N'多付客户')
GO

-- Customer c1100000-...-0004 充值确认客户 (deposit 100.00): a recharge of 37 by UpdateProceedsData, confirmed,
-- raises it to 137.00; customer c1100000-...-0005 充值记录客户: its own recharge slip (addProceedsData) is listed by
-- GetRechargeDepositRecord.
INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source],
    [BankAccountName], [BankName], [BankAccount], [BindStaffTime])
VALUES ('c1100000-0000-0000-0000-000000000004', '11111111-1111-1111-1111-111111111111', N'充值确认客户', 'C1104', 11, 1101, 110101,
        N'北京市东城区十四号', '2019-01-01', '2030-12-31', N'李确认', '13900001104', 'pay1104', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 100, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0,
        N'', N'', N'', '2019-01-01'),
       ('c1100000-0000-0000-0000-000000000005', '11111111-1111-1111-1111-111111111111', N'充值记录客户', 'C1105', 11, 1101, 110101,
        N'北京市东城区十五号', '2019-01-01', '2030-12-31', N'周记录', '13900001105', 'pay1105', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0,
        N'', N'', N'', '2019-01-01')
GO

-- Customer c1100000-...-0006 预存不足客户 (deposit 20.00) with a deposit payment slip 711000606 of 50.00 waiting
-- for confirmation (PaymentType 2 预存款, ProceedsType 1 付款): Confirm refuses it and the deposit stays 20.00.
INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source],
    [BankAccountName], [BankName], [BankAccount], [BindStaffTime])
VALUES ('c1100000-0000-0000-0000-000000000006', '11111111-1111-1111-1111-111111111111', N'预存不足客户', 'C1106', 11, 1101, 110101,
        N'北京市东城区十六号', '2019-01-01', '2030-12-31', N'吴不足', '13900001106', 'pay1106', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 20, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0,
        N'', N'', N'', '2019-01-01')
GO

INSERT INTO [ProceedsData] ([Id], [OrderId], [OrderNo], [CustomerId], [ManufacturersId], [BankAccountId], [PaymentNo], [Money],
    [PaymentType], [ProceedsType], [LogTime], [CheckTime], [CreateTime], [State], [ProceedsInfo], [Remark], [Balance], [Release],
    [CreaterId], [CreaterName])
VALUES (711000606, 0, '', 'c1100000-0000-0000-0000-000000000006', '11111111-1111-1111-1111-111111111111', 0,
        'SK11000606', 50, 2, 1, '2019-06-06', '2019-06-06', '2019-06-06', 1, 1, N'预存扣款', 20, 1,
        'c1100000-0000-0000-0000-000000000006', N'预存不足客户')
GO
