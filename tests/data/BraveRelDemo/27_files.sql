-- job 27 (files and material): rows of its own in BraveRelDemo.
--   AttachmentData of item 627900 of the seed manufacturer: 627001 c27-a.jpg and 627002 c27-b.jpg (category 13 Company),
--   627003 c27-logo.jpg (category 28 LogoImg); 627004 c27-del.jpg of item 627901 (Deletefile removes it).
--   AttachmentDataTemp c2700000-...-0001 c27-temp.jpg of item 627902 (a file uploaded while adding, flag=add).
--   MaterialLibrary of customer c2700000-...-0010: 627101 素材甲 (passed, updated 2019-02-01), 627102 素材乙 (passed,
--   2019-03-01), 627103 素材丙 (not yet checked: State 0).
--   AdvertisementData of the (dealer) id c2700000-...-00a0: 627201 广告乙 (OrderIndex 2), 627202 广告甲 (1), 627203 广告丙 (withdrawn).

INSERT INTO [AttachmentData] ([Id], [SaveName], [OldName], [Size], [Category], [ItemId], [OrderIndex], [Release], [ManufacturersId],
    [IsDefault], [IsWaterMark], [IsMatch], [RelativePath], [Remark])
VALUES (627001, 'c27-a.jpg', 'a.jpg', 100, 13, 627900, 1, 1, '11111111-1111-1111-1111-111111111111', 1, 0, 0, '', ''),
       (627002, 'c27-b.jpg', 'b.jpg', 100, 13, 627900, 2, 1, '11111111-1111-1111-1111-111111111111', 0, 0, 0, '', ''),
       (627003, 'c27-logo.jpg', 'logo.jpg', 100, 28, 627900, 1, 1, '11111111-1111-1111-1111-111111111111', 0, 0, 0, '', ''),
       (627004, 'c27-del.jpg', 'del.jpg', 100, 13, 627901, 1, 1, '11111111-1111-1111-1111-111111111111', 0, 0, 0, '', '')
GO

INSERT INTO [AttachmentDataTemp] ([Id], [ManufacturersId], [SaveName], [OldName], [Size], [Category], [ItemId], [OrderIndex], [Release])
VALUES ('c2700000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', 'c27-temp.jpg', 'temp.jpg', 100, 13, '627902', 1, 1)
GO

INSERT INTO [MaterialLibrary] ([Id], [Name], [ManufacturersId], [CustomerId], [ImgSource], [ImgPath], [QRCodePath], [MaterialContent],
    [Creater], [CreateTime], [Modifier], [UpdateTime], [CompositePath], [State], [Release], [OrderIndex])
VALUES (627101, N'素材甲', '11111111-1111-1111-1111-111111111111', 'c2700000-0000-0000-0000-000000000010', 1, 'm1.jpg', '', N'素材甲内容',
        'demo', '2019-02-01', 'demo', '2019-02-01', 'c27-m1.jpg', 1, 1, 1),
       (627102, N'素材乙', '11111111-1111-1111-1111-111111111111', 'c2700000-0000-0000-0000-000000000010', 1, 'm2.jpg', '', N'素材乙内容',
        'demo', '2019-03-01', 'demo', '2019-03-01', 'c27-m2.jpg', 1, 1, 2),
       (627103, N'素材丙', '11111111-1111-1111-1111-111111111111', 'c2700000-0000-0000-0000-000000000010', 1, 'm3.jpg', '', N'素材丙内容',
        'demo', '2019-04-01', 'demo', '2019-04-01', 'c27-m3.jpg', 0, 1, 3)
GO

INSERT INTO [AdvertisementData] ([Id], [ManufacturersId], [Title], [Url], [CreateTime], [OrderIndex], [ItemId], [Category], [ImgName],
    [Release], [Item2Id])
VALUES (627201, 'c2700000-0000-0000-0000-0000000000a0', N'广告乙', '', '2019-01-01', 2, 1002, 1, 'ad-2.jpg', 1, NULL),
       (627202, 'c2700000-0000-0000-0000-0000000000a0', N'广告甲', '', '2019-01-01', 1, 1001, 1, 'ad-1.jpg', 1, NULL),
       (627203, 'c2700000-0000-0000-0000-0000000000a0', N'广告丙', '', '2019-01-01', 3, 1001, 1, 'ad-3.jpg', 0, NULL)
GO
