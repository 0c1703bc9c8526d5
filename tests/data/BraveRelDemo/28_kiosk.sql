-- job 28 (kiosks, aioservice.asmx): rows of its own in BraveRelDemo, all of the seed manufacturer.
--   AIOFile 628001 kiosk-a.jpg (released), 628002 kiosk-old.jpg (withdrawn: Release 0).
--   AIOFloor 628101 丁首页 (SortNumber 2, details 628201 丁图二 (2), 628202 丁图一 (1)), 628102 丁商品页 (SortNumber 1, detail 628203).
--   AIOPageBackGround 628301 (Type 2, bg-2.jpg), 628302 (Type 1, bg-1.jpg).
-- No kiosk has an authorization code: DraveLor_Sys.AIOAuthorizationCode holds no device (the check stays in force).

SET IDENTITY_INSERT [AIOFile] ON
INSERT INTO [AIOFile] ([Id], [ManufacturersId], [CustomerId], [ModuleCode], [FileName], [LinkUrl], [ImgPath], [IsFirstImgPath],
    [Remark], [Release], [CreateTime], [SortNumber], [Type], [IsUpdate])
VALUES (628001, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', '1', 'kiosk-a', '', 'kiosk-a.jpg', 1,
        '', 1, '2019-01-01', 1, 1, 0),
       (628002, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', '1', 'kiosk-old', '', 'kiosk-old.jpg', 0,
        '', 0, '2019-01-01', 2, 1, 0)
SET IDENTITY_INSERT [AIOFile] OFF
GO

SET IDENTITY_INSERT [AIOFloor] ON
INSERT INTO [AIOFloor] ([Id], [Id2], [FileUploadKey], [ManufacturersId], [IsMainPage], [Type], [Name], [TemplateId], [SortNumber], [CreateTime])
VALUES (628101, '', '', '11111111-1111-1111-1111-111111111111', 1, 1, N'丁首页', 1, 2, '2019-01-01'),
       (628102, '', '', '11111111-1111-1111-1111-111111111111', 0, 2, N'丁商品页', 2, 1, '2019-01-01')
SET IDENTITY_INSERT [AIOFloor] OFF
GO

INSERT INTO [AIOFloorDetail] ([Id], [FloorId], [ItemId], [ImgName], [LinkUrl], [Type], [ImgText], [IsLogo], [SortNumber])
VALUES (628201, 628101, '1001', 'floor-2.jpg', '', 1, N'丁图二', 0, 2),
       (628202, 628101, '1002', 'floor-1.jpg', '', 1, N'丁图一', 0, 1),
       (628203, 628102, '1001', 'floor-3.jpg', '', 1, N'丁图三', 0, 1)
GO

INSERT INTO [AIOPageBackGround] ([Id], [ManufacturersId], [Type], [ImgName], [ImgText])
VALUES (628301, '11111111-1111-1111-1111-111111111111', 2, 'bg-2.jpg', N'丁背景二'),
       (628302, '11111111-1111-1111-1111-111111111111', 1, 'bg-1.jpg', N'丁背景一')
GO
