-- job 19 (home page floors and articles) of the seed manufacturer 1111...:
--   Floor 1900001 推荐商品 (shown, ApplyTo 1, SortNumber 2) with one product item (FloorDetail 1900001: product 1001)
--   Floor 1900002 隐藏楼层 (IsShowFloor 0: not listed)   Floor 1900003 首页广告 (shown, SortNumber 1)
--   FloorMaterial 1900001 演示素材
--   FloorArticleType 1900001 行业资讯; FloorArticle 1900001 (2019-03-01), 1900002 (2019-03-02) released, 1900003 not released

INSERT INTO [Floor] ([Id], [ManufacturersId], [FloorName], [IsShowFloorName], [Alignment], [IsShowFloor], [TemplateId], [ImgUrl],
    [LinkUrl], [ApplyTo], [SortNumber], [CreateTime], [FloorClass], [DisplayNum], [Type], [ParameterFloorId], [IsSameManuShopTemplate])
VALUES (1900001, '11111111-1111-1111-1111-111111111111', 'Recommend', 1, 'L', 1, 1, '', '', 1, 2, '2019-03-01', 1, 4, 1, 0, 1),
       (1900002, '11111111-1111-1111-1111-111111111111', 'Hidden', 1, 'L', 0, 1, '', '', 1, 3, '2019-03-01', 1, 4, 1, 0, 1),
       (1900003, '11111111-1111-1111-1111-111111111111', 'Banner', 0, 'M', 1, 2, '', '', 1, 1, '2019-03-01', 2, 1, 2, 0, 1)
GO

SET IDENTITY_INSERT [FloorDetail] ON
INSERT INTO [FloorDetail] ([Id], [FloorClass], [FloorName], [ProductId], [IsNoLinkProduct], [IsNoLink], [ManufacturersId], [AffidataId],
    [FloorId], [ItemId], [ImgUrl], [LinkUrl], [SortNumber], [Type], [Flag], [ImgText], [ParameterFloorId])
VALUES (1900001, 1, N'推荐商品', 1001, 0, 0, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        1900001, '1001', '', '', 1, 1, 1, N'', 0)
SET IDENTITY_INSERT [FloorDetail] OFF
GO

INSERT INTO [FloorMaterial] ([Id], [ManufacturersId], [Title], [Description], [CreateTime], [Release])
VALUES (1900001, '11111111-1111-1111-1111-111111111111', N'演示素材', N'<p>素材内容</p>', '2019-03-01', 1)
GO

INSERT INTO [FloorArticleType] ([Id], [ManufacturersId], [Name], [OrderIndex], [CreateTime], [Release])
VALUES (1900001, '11111111-1111-1111-1111-111111111111', N'行业资讯', 1, '2019-03-01', 1)
GO

INSERT INTO [FloorArticle] ([Id], [ManufacturersId], [Title], [CoverImg], [Description], [CreateTime], [Release], [TypeId], [OrderIndex])
VALUES (1900001, '11111111-1111-1111-1111-111111111111', N'第一篇文章', 'a1.jpg', N'<p>第一篇的内容</p>', '2019-03-01', 1, 1900001, 1),
       (1900002, '11111111-1111-1111-1111-111111111111', N'第二篇文章', 'a2.jpg', N'<p>第二篇的内容</p>', '2019-03-02', 1, 1900001, 2),
       (1900003, '11111111-1111-1111-1111-111111111111', N'未发布文章', 'a3.jpg', N'<p>草稿</p>', '2019-03-03', 0, 1900001, 3)
GO
