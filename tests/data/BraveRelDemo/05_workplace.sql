-- job 5 (workplace and home figures): three orders of customer a3000000-0000-0000-0000-000000000002 (guest0301,
-- tests/data/BraveRelDemo/03_registration.sql) for its home counts (GetIndexCount):
--   505000001 paid, shipped (OrderState 5)   505000002 paid, not shipped (OrderState 3)   505000003 paid, void (OrderState 7)
-- -> OutPutOrderCount (paid, not void) 2, ShipmentsOrderCount (shipped) 1.

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [PaymentState], [OrderState], [CreateTime], [Release])
VALUES (505000001, '11111111-1111-1111-1111-111111111111', 'a3000000-0000-0000-0000-000000000002', 'JA05000001', 1, 5, '2019-06-01', 1),
       (505000002, '11111111-1111-1111-1111-111111111111', 'a3000000-0000-0000-0000-000000000002', 'JA05000002', 1, 3, '2019-06-02', 1),
       (505000003, '11111111-1111-1111-1111-111111111111', 'a3000000-0000-0000-0000-000000000002', 'JA05000003', 1, 7, '2019-06-03', 1)
GO
