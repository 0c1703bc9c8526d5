-- job 23 (whole-house decoration): the seed manufacturer's styles, spaces and decorations.
--   StyleData 623001 现代简约 (OrderIndex 2), 623002 北欧 (OrderIndex 1), 623003 已删风格 (Release 0)
--   SpaceData 623001 客厅, 623002 卧室
--   LifeDecorate 623001 简约客厅 (style 623001, space 623001, 2021-06-02), 623002 北欧卧室 (style 623002, space 623002, 2021-06-01)
--   CustomerData c2300000-...-0001 装修客户 (favourites are added and cancelled by the tests)

SET IDENTITY_INSERT [StyleData] ON
INSERT INTO [StyleData] ([Id], [ManufacturersId], [CustomerId], [Name], [OrderIndex], [IsAgency], [Release])
VALUES (623001, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'现代简约', 2, 0, 1),
       (623002, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'北欧', 1, 0, 1),
       (623003, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'已删风格', 3, 0, 0)
SET IDENTITY_INSERT [StyleData] OFF
GO

SET IDENTITY_INSERT [SpaceData] ON
INSERT INTO [SpaceData] ([Id], [ManufacturersId], [CustomerId], [Name], [OrderIndex], [IsAgency], [Release])
VALUES (623001, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'客厅', 1, 0, 1),
       (623002, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'卧室', 2, 0, 1)
SET IDENTITY_INSERT [SpaceData] OFF
GO

INSERT INTO [LifeDecorate] ([Id], [ManufacturersId], [Title], [SubTitle], [CoverImg], [StyleId], [SpaceId], [VirtualQty], [Release],
    [Creater], [CreateTime], [UpdateTime], [Remark], [Describe], [VRUrl])
VALUES (623001, '11111111-1111-1111-1111-111111111111', N'简约客厅', N'现代简约的客厅', '', 623001, 623001, 10, 1, N'王经理',
        '2021-06-02', '2021-06-02', N'', '', N''),
       (623002, '11111111-1111-1111-1111-111111111111', N'北欧卧室', N'北欧风的卧室', '', 623002, 623002, 20, 1, N'王经理',
        '2021-06-01', '2021-06-01', N'', '', N'')
GO

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c2300000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'装修客户', 'C2301', 11, 1101, 110101,
        N'北京市东城区廿三号', '2019-01-01', '2030-12-31', N'郑廿三', '13900002301', 'c23cust', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO
