-- job 12 (online payments; the billing hosts are stand-ins): rows of its own in BraveRelDemo.
--   CustomerData c1200000-...-0001 在线付款客户 (direct customer of the seed manufacturer, level 1)
--   OrderData 712000001 DD12000001 new, unpaid 150.00 (notifications for it are refused; it must stay unpaid)
--   AlipayConfig c1200000-...-00a1: seller c12-seller, MD5 key c12-alipay-key (a notification must carry its signature)
--   WeixPlayConfig c1200000-...-00b1: AppId wxc12app, key c12-wxpay-key (a notification must carry its signature)

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c1200000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'在线付款客户', 'C1201', 11, 1101, 110101,
        N'北京市东城区十二号', '2019-01-01', '2030-12-31', N'孙在线', '13900001201', 'pay1201', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (712000001, '11111111-1111-1111-1111-111111111111', 'c1200000-0000-0000-0000-000000000001', 'DD12000001', 150, 0, 150,
        1, 1, '2019-06-05 10:00:00', N'在线付款客户', N'', '2019-06-15', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (712000101, 712000001, 1002, 50, 50, 3, N'', 0, 1, 1, 301, 3, 1, 0, 0)
GO

INSERT INTO [AlipayConfig] ([AlipayConfigId], [ManufacturersId], [Pid], [AppId], [Seller_id], [MD5_key], [Sign_type], [CreateDate],
    [Creater], [Iseffective], [Type])
VALUES ('c1200000-0000-0000-0000-0000000000a1', '11111111-1111-1111-1111-111111111111', 'c12-pid', 'c12-appid', 'c12-seller',
        'c12-alipay-key', 'MD5', '2019-01-01', N'demo', 1, 0)
GO

INSERT INTO [WeixPlayConfig] ([WeixPayConfigId], [ManufacturersId], [AppId], [MCHID], [Wkey], [Appsecret], [CreateDate], [Creater],
    [Iseffective], [Sub_mch_id], [MchType])
VALUES ('c1200000-0000-0000-0000-0000000000b1', '11111111-1111-1111-1111-111111111111', 'wxc12app', '1900000012', 'c12-wxpay-key',
        'c12-secret', '2019-01-01', N'demo', 1, '', 0)
GO
