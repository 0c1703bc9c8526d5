-- job 20 (statistics): a manufacturer of its own inside BraveRelDemo, so that its figures hold no other job's rows.
--   quarazo id (manufacturer) c2000000-...-0001; staff c2000000-...-0021 统计员甲, c2000000-...-0022 统计员乙 (ParentId = it)
--   AttributionAreaData 620001 统计华北 (root)
--   CustomerData c2000000-...-0011 统计客户甲 (staff 甲, area 620001), c2000000-...-0012 统计客户乙 (staff 乙, no area: 0)
--   OrderData 620001 甲 2021-03-01 10:00 100.00 state 1 (to check)   620002 甲 2021-03-01 11:00  50.00 state 3 (to produce)
--             620003 乙 2021-03-02 09:00  30.00 state 1 (to check)   620004 乙 2021-03-02 12:00 999.00 state 7 (cancelled)
--   ProceedsData 620001 甲 100.00 State 1 (to confirm), 620002 乙 30.00 State 2 (confirmed)

SET IDENTITY_INSERT [AttributionAreaData] ON
INSERT INTO [AttributionAreaData] ([Id], [ManufacturersId], [Name], [Parent], [OrderIndex], [LevelNum], [Release])
VALUES (620001, 'c2000000-0000-0000-0000-000000000001', N'统计华北', 0, 1, 1, 1)
SET IDENTITY_INSERT [AttributionAreaData] OFF
GO

INSERT INTO [StaffData] ([Id], [ManufacturersId], [Account], [Password], [Name], [DepartmentId], [Position], [Phone], [Isban],
    [CreateTime], [Release], [ParentId], [AccountType], [LevelNum], [DepartmentIds], [LevelIds], [CustomerIds], [IsCustomerService])
VALUES ('c2000000-0000-0000-0000-000000000021', 'c2000000-0000-0000-0000-000000000001', 'c20staffa', '3pv1ZD6r+A9KVv2ju7hEgw==',
        N'统计员甲', 0, N'业务员', '13900002021', 0, '2021-01-01', 1, 'c2000000-0000-0000-0000-000000000001', 3, 1, '', '', '', 0),
       ('c2000000-0000-0000-0000-000000000022', 'c2000000-0000-0000-0000-000000000001', 'c20staffb', '3pv1ZD6r+A9KVv2ju7hEgw==',
        N'统计员乙', 0, N'业务员', '13900002022', 0, '2021-01-01', 1, 'c2000000-0000-0000-0000-000000000001', 3, 1, '', '', '', 0)
GO

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source], [AttributionAreaId])
VALUES ('c2000000-0000-0000-0000-000000000011', 'c2000000-0000-0000-0000-000000000001', N'统计客户甲', 'C2001', 11, 1101, 110101,
        N'北京市东城区二十号', '2021-01-01', '2030-12-31', N'赵二十', '13900002011', 'c20cust1', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2021-01-01', 1, 0, 1, 0, 'c2000000-0000-0000-0000-000000000021', 0, 1, 'c2000000-0000-0000-0000-000000000001', 1, 0, 620001),
       ('c2000000-0000-0000-0000-000000000012', 'c2000000-0000-0000-0000-000000000001', N'统计客户乙', 'C2002', 11, 1101, 110101,
        N'北京市东城区二十一号', '2021-01-01', '2030-12-31', N'钱二十', '13900002012', 'c20cust2', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2021-01-01', 1, 0, 1, 0, 'c2000000-0000-0000-0000-000000000022', 0, 1, 'c2000000-0000-0000-0000-000000000001', 1, 0, 0)
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (620001, 'c2000000-0000-0000-0000-000000000001', 'c2000000-0000-0000-0000-000000000011', 'DD20000001', 100, 0, 100,
        1, 1, '2021-03-01 10:00:00', N'统计客户甲', N'', '2021-03-10', 0, 1, N'', '00000000-0000-0000-0000-000000000000', 1, 0, 0, 0),
       (620002, 'c2000000-0000-0000-0000-000000000001', 'c2000000-0000-0000-0000-000000000011', 'DD20000002', 50, 0, 50,
        3, 3, '2021-03-01 11:00:00', N'统计客户甲', N'', '2021-03-10', 0, 1, N'', '00000000-0000-0000-0000-000000000000', 1, 0, 0, 0),
       (620003, 'c2000000-0000-0000-0000-000000000001', 'c2000000-0000-0000-0000-000000000012', 'DD20000003', 30, 0, 30,
        1, 1, '2021-03-02 09:00:00', N'统计客户乙', N'', '2021-03-10', 0, 1, N'', '00000000-0000-0000-0000-000000000000', 1, 0, 0, 0),
       (620004, 'c2000000-0000-0000-0000-000000000001', 'c2000000-0000-0000-0000-000000000012', 'DD20000004', 999, 0, 999,
        1, 7, '2021-03-02 12:00:00', N'统计客户乙', N'', '2021-03-10', 0, 1, N'', '00000000-0000-0000-0000-000000000000', 1, 0, 0, 0)
GO

INSERT INTO [ProceedsData] ([Id], [OrderId], [OrderNo], [CustomerId], [ManufacturersId], [BankAccountId], [PaymentNo], [Money],
    [PaymentType], [ProceedsType], [LogTime], [CreateTime], [State], [Remark], [Balance], [Release])
VALUES (620001, 620001, 'DD20000001', 'c2000000-0000-0000-0000-000000000011', 'c2000000-0000-0000-0000-000000000001', 0, 'SK20000001',
        100, 1, 1, '2021-03-01', '2021-03-01', 1, N'', 0, 1),
       (620002, 620003, 'DD20000003', 'c2000000-0000-0000-0000-000000000012', 'c2000000-0000-0000-0000-000000000001', 0, 'SK20000002',
        30, 1, 1, '2021-03-02', '2021-03-02', 2, N'', 0, 1)
GO

-- order lines: 620001 演示商品A x1 @100, 620002 演示商品B x1 @50, 620003 演示商品B x1 @30, 620004 (cancelled) 演示商品A x9 @111
INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (620001, 620001, 1001, 100, 100, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0),
       (620002, 620002, 1002, 50, 50, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0),
       (620003, 620003, 1002, 30, 30, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0),
       (620004, 620004, 1001, 111, 111, 9, N'', 0, 1, 1, 301, 9, 1, 0, 0)
GO
