-- job 16 (staff, departments and powers): rows of its own in BraveRelDemo (sign-in rows in
-- tests/data/WelleLixDB_Sys/16_staff.sql).
--   DepartmentData 716 售后部 (root) with 717 售后一组 (child of 716)
--   PowerRoleData 716001 丙组长角色 with PowerData 716101 = power 70204 (ban/unban staff)
--   StaffData c1600000-...-0001 丙组长 (account c16lead, department 716, role 716001: may ban staff)
--             c1600000-...-0002 丙员工 (account c16worker, department 717): banned by the manufacturer in the test
--             c1600000-...-0003 丙离职 (account c16leaver, department 716): deleted by the manufacturer in the test
--             c1600000-...-0004 丙待禁 (account c16toban, department 717): banned by 丙组长 in the test
--             c1600000-...-0005 丙旧员工 (account c16leaver0, Release 0): never listed, also not when searched by account

INSERT INTO [DepartmentData] ([Id], [ManufacturersId], [Name], [Parent], [OrderIndex], [LevelNum], [Release])
VALUES (716, '11111111-1111-1111-1111-111111111111', N'售后部', 0, 16, 1, 1),
       (717, '11111111-1111-1111-1111-111111111111', N'售后一组', 716, 1, 2, 1)
GO

INSERT INTO [PowerRoleData] ([Id], [ManufacturersId], [Name], [UpdateTime], [Release])
VALUES (716001, '11111111-1111-1111-1111-111111111111', N'丙组长角色', '2019-01-01', 1)
GO

INSERT INTO [PowerData] ([Id], [PowerRoleId], [PowerNo], [Release])
VALUES (716101, 716001, 70204, 1)
GO

INSERT INTO [StaffData] ([Id], [ManufacturersId], [Account], [Password], [Name], [DepartmentId], [Position], [Phone], [Isban],
    [CreateTime], [Release], [ParentId], [AccountType], [LevelNum], [DepartmentIds], [LevelIds], [CustomerIds], [IsCustomerService])
VALUES ('c1600000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', 'c16lead', '3pv1ZD6r+A9KVv2ju7hEgw==',
        N'丙组长', 716, N'组长', '13900001601', 0, '2019-02-01', 1, '11111111-1111-1111-1111-111111111111', 3, 1, '716', '1', '', 0),
       ('c1600000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', 'c16worker', '3pv1ZD6r+A9KVv2ju7hEgw==',
        N'丙员工', 717, N'售后', '13900001602', 0, '2019-02-02', 1, '11111111-1111-1111-1111-111111111111', 3, 1, '717', '1', '', 0),
       ('c1600000-0000-0000-0000-000000000003', '11111111-1111-1111-1111-111111111111', 'c16leaver', '3pv1ZD6r+A9KVv2ju7hEgw==',
        N'丙离职', 716, N'售后', '13900001603', 0, '2019-02-03', 1, '11111111-1111-1111-1111-111111111111', 3, 1, '716', '1', '', 0),
       ('c1600000-0000-0000-0000-000000000004', '11111111-1111-1111-1111-111111111111', 'c16toban', '3pv1ZD6r+A9KVv2ju7hEgw==',
        N'丙待禁', 717, N'售后', '13900001604', 0, '2019-02-04', 1, '11111111-1111-1111-1111-111111111111', 3, 1, '717', '1', '', 0),
       ('c1600000-0000-0000-0000-000000000005', '11111111-1111-1111-1111-111111111111', 'c16leaver0', '3pv1ZD6r+A9KVv2ju7hEgw==',
        N'丙旧员工', 717, N'售后', '13900001605', 0, '2019-01-05', 0, '11111111-1111-1111-1111-111111111111', 3, 1, '717', '1', '', 0)
GO

INSERT INTO [Staff_role_mid] ([StaffId], [PowerRoleId], [Release])
VALUES ('c1600000-0000-0000-0000-000000000001', 716001, 1)
GO
