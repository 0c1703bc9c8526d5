-- job 17 (notices and messages): a system notice of its own in WelleLixDB_Sys.
--   Notice_Sys c1700000-...-00a1 十七系统公告 (platform type 17, which no other seed uses): created 2019-05-01 09:00:00 and
--     updated later, 2019-06-01 10:30:00; GetSystemNoticeList reads it back with both times.

INSERT INTO [Notice_Sys] ([Id], [Title], [Content], [Type], [CreateTime], [Creater], [Remark], [UpdateTime], [Release], [IsPopup], [IsOnlyManu])
VALUES ('c1700000-0000-0000-0000-0000000000a1', N'十七系统公告', N'系统五月升级', 17, '2019-05-01 09:00:00', N'admin', N'',
        '2019-06-01 10:30:00', 1, 0, 0)
GO
