-- job 25 (visits and footprints): rows of its own in BraveRelDemo.
--   CustomerData c2500000-...-0001 足迹客户甲 (direct customer of the seed manufacturer, level 1).
--   VisitorRecord (visits the manufacturer sees, ManufacturersId = 1111...): 足迹客户甲 looked at 1001 today and at 1002
--     yesterday; a visit ten days ago (1001) lies outside the seven-day window.
--   ProductVisitRecord (the customer's own footprints): 625001 product 1001 today, 625002 product 1002 today.
--   CustomerData c2500000-...-0002 退货客户乙: one visit of 1002 today; AddVisitReturnRecord marks it returned.

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c2500000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'足迹客户甲', 'C2501', 11, 1101, 110101,
        N'北京市东城区二十五号', '2019-01-01', '2030-12-31', N'赵甲', '13900002501', 'visit2501', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('c2500000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'退货客户乙', 'C2502', 11, 1101, 110101,
        N'北京市东城区二十六号', '2019-01-01', '2030-12-31', N'钱乙', '13900002502', 'visit2502', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

SET IDENTITY_INSERT [VisitorRecord] ON
INSERT INTO [VisitorRecord] ([Id], [ManufacturersId], [CustomerId], [ProductId], [IsReturn], [VisitDate], [VisitTime], [LastVisitTime],
    [Source], [CreateTime])
VALUES (625101, '11111111-1111-1111-1111-111111111111', 'c2500000-0000-0000-0000-000000000001', 1001, 0,
        CAST(CAST(GETDATE() AS date) AS datetime), GETDATE(), GETDATE(), 1, GETDATE()),
       (625102, '11111111-1111-1111-1111-111111111111', 'c2500000-0000-0000-0000-000000000001', 1002, 0,
        CAST(CAST(DATEADD(day, -1, GETDATE()) AS date) AS datetime), DATEADD(day, -1, GETDATE()), DATEADD(day, -1, GETDATE()), 1, DATEADD(day, -1, GETDATE())),
       (625103, '11111111-1111-1111-1111-111111111111', 'c2500000-0000-0000-0000-000000000001', 1001, 0,
        CAST(CAST(DATEADD(day, -10, GETDATE()) AS date) AS datetime), DATEADD(day, -10, GETDATE()), DATEADD(day, -10, GETDATE()), 1, DATEADD(day, -10, GETDATE())),
       (625104, '11111111-1111-1111-1111-111111111111', 'c2500000-0000-0000-0000-000000000002', 1002, 0,
        CAST(CAST(GETDATE() AS date) AS datetime), GETDATE(), GETDATE(), 1, GETDATE())
SET IDENTITY_INSERT [VisitorRecord] OFF
GO

INSERT INTO [ProductVisitRecord] ([Id], [ManufacturersId], [CustomerId], [AffiliationId], [ProductId], [VisitDate], [VisiteTime],
    [Source], [CreateTime], [Release])
VALUES (625001, '11111111-1111-1111-1111-111111111111', 'c2500000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111',
        1001, CAST(GETDATE() AS date), GETDATE(), 1, GETDATE(), 1),
       (625002, '11111111-1111-1111-1111-111111111111', 'c2500000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111',
        1002, CAST(GETDATE() AS date), DATEADD(minute, -5, GETDATE()), 1, DATEADD(minute, -5, GETDATE()), 1)
GO
