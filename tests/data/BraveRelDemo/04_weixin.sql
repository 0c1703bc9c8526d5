-- job 4 (WeChat sign-in and binding): the seed manufacturer's WeChat public account (WeixPublicNum 4001) with an
-- access token and a JS-API ticket valid until 2099, so GetWeixinConfig signs pages without asking WeChat's servers.

INSERT INTO [WeixPublicNum] ([Id], [ManufacturersId], [CustomerId], [PublicName], [AppId], [Uin], [Appsecret], [CreateDate],
    [AccessToken], [JSTicket], [AccessExpires], [JSAccessExpires])
VALUES (4001, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'demo-public', 'wx0000000000000004', '',
        'secret0000000000000000000000004', '2019-01-01', 'token-demo-04', 'ticket-demo-04', '2099-12-31 00:00:00', '2099-12-31 00:00:00')
GO
