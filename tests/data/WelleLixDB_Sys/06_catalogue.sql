-- job 6 (product catalogue for buyers): the seed manufacturer holds the non-standard power 335 (recommended products,
-- "IsRecommandMatch"); without it GetRecommandProductList answers nothing. The rows it recommends: BraveRelDemo/06_catalogue.sql.
INSERT INTO [Power] ([Id], [ManufacturersId], [PowerNos], [IsEnable])
VALUES ('11111111-1111-1111-1111-0000000006a1', '11111111-1111-1111-1111-111111111111', '335', 1)
GO
