-- job 30 (partner order feed, IxriVanService.asmx; utility.config IxriVanApi points at this database): rows of its own.
--   CustomerData c3000000-...-0001 推送客户 (code C3001), address ReceiveAddressData 630001 (北京市东城区).
--   OrderData (CreateTime 1999-01-0x so they come first in the feed's oldest-first list):
--     630000001 DD30000001 checked (OrderState 2), not pushed   line: 1002 x3 @50 = 150.00   (read by WBOrderInfo)
--     630000002 DD30000002 cancelled (OrderState 7)             -> never in the feed
--     630000003 DD30000003 new, unchecked (OrderState 1)        -> never in the feed
--     630000004 DD30000004 shipped (OrderState 5), already pushed (IsErpOrder 1) -> not in the feed
--     630000005 DD30000005 checked (OrderState 2), not pushed   (WBUpdateErpState marks it pushed)

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c3000000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'推送客户', 'C3001', 11, 1101, 110101,
        N'北京市东城区三十号', '2019-01-01', '2030-12-31', N'孙三十', '13900003001', 'feed3001', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ReceiveAddressData] ([Id], [CustomerId], [Name], [Province], [City], [Area], [Address], [Consignee], [Phone],
    [IsDefault], [Release], [CreateTime])
VALUES (630001, 'c3000000-0000-0000-0000-000000000001', N'门店', 11, 1101, 110101, N'北京市东城区三十号', N'孙三十', '13900003001', 1, 1, '2019-01-01')
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell], [IsErpOrder])
VALUES (630000001, '11111111-1111-1111-1111-111111111111', 'c3000000-0000-0000-0000-000000000001', 'DD30000001', 150, 0, 150,
        1, 2, '1999-01-01 10:00:00', N'推送客户', N'', '1999-01-10', 630001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 0),
       (630000002, '11111111-1111-1111-1111-111111111111', 'c3000000-0000-0000-0000-000000000001', 'DD30000002', 50, 0, 50,
        1, 7, '1999-01-02 10:00:00', N'推送客户', N'', '1999-01-10', 630001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 0),
       (630000003, '11111111-1111-1111-1111-111111111111', 'c3000000-0000-0000-0000-000000000001', 'DD30000003', 50, 0, 50,
        1, 1, '1999-01-03 10:00:00', N'推送客户', N'', '1999-01-10', 630001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 0),
       (630000004, '11111111-1111-1111-1111-111111111111', 'c3000000-0000-0000-0000-000000000001', 'DD30000004', 50, 0, 50,
        3, 5, '1999-01-04 10:00:00', N'推送客户', N'', '1999-01-10', 630001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 1),
       (630000005, '11111111-1111-1111-1111-111111111111', 'c3000000-0000-0000-0000-000000000001', 'DD30000005', 50, 0, 50,
        1, 2, '1999-01-05 10:00:00', N'推送客户', N'', '1999-01-10', 630001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (630000101, 630000001, 1002, 50, 50, 3, N'', 0, 1, 1, 301, 3, 1, 0, 0),
       (630000501, 630000005, 1002, 50, 50, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0)
GO
