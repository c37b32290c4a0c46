/*
 * Tests notices through Common_NoticeService and their sign rows through Common_NoticeSignService,
 * covering storage, listing, sharing between systems, paging and sign order. List methods return
 * rows whose shape is not known at compile time, so Field and Codes read their properties by
 * reflection. Each test uses fresh ids and a tag, so rows left by other tests never match its
 * filters.
 */
using System;
using System.Collections;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class NoticeTests : WebTest
    {
        private static object Field(object row, string name)
        {
            // GetProperty returns null for an unknown name, so a wrong name fails with
            // NullReferenceException.
            return row.GetType().GetProperty(name).GetValue(row, null);
        }

        private static string[] Codes(IEnumerable rows)
        {
            return rows.Cast<object>().Select(x => (string)Field(x, "NoticeCode")).ToArray();
        }

        private static string AddUser(string name)
        {
            return Insert(new Sys_User { UserId = NewId(), Account = NewId(), UserName = name }).UserId;
        }

        private static Common_Notice AddNotice(string code, string systemId, string projectId, bool isRelease, DateTime compileDate, string clearUpMan = null,
            string accessSystemId = null, string accessProjectId = null)
        {
            // Every notice starts in the compile state. clearUpMan is the user the count and name
            // lookups treat as its compiler.
            var notice = new Common_Notice
            {
                NoticeId = NewId(), NoticeCode = code, SystemId = systemId, ProjectId = projectId, IsRelease = isRelease, CompileDate = compileDate,
                ClearUpMan = clearUpMan, NoticeTitle = "Title " + code, State = Const.Common_Notice_Compile, AccessSystemId = accessSystemId, AccessProjectId = accessProjectId
            };
            Common_NoticeService.AddNotice(notice);
            return notice;
        }

        [Fact]
        public void NoticesAreAddedUpdatedCountedAndDeleted()
        {
            string userId = NewId(), projectId = NewId(), code = NewId();
            var notice = AddNotice(code, NewId(), projectId, false, new DateTime(2026, 2, 1), userId);
            AddNotice(NewId(), NewId(), projectId, true, new DateTime(2026, 2, 2), userId);
            Web.BeginRequest();
            var stored = Common_NoticeService.GetNoticeByNoticeId(notice.NoticeId);
            Assert.Equal("Title " + code, stored.NoticeTitle);
            Assert.Equal(2, Common_NoticeService.GetNoticeByProjectId(projectId).Count);
            // Both notices share this ClearUpMan, so the user's count is 2.
            Assert.Equal(2, Common_NoticeService.GetNoticeCountByUserId(userId));

            notice.NoticeTitle = "Renamed";
            notice.State = Const.Common_Notice_Check;
            notice.IsRelease = true;
            notice.CompileDate = new DateTime(2030, 1, 1);
            // Title, State and IsRelease are copied, but CompileDate is expected to keep its
            // stored value.
            Common_NoticeService.UpdateNotice(notice);
            Common_NoticeService.UpdateNotice(new Common_Notice { NoticeId = NewId(), NoticeTitle = "nobody" });
            Web.BeginRequest();
            stored = Common_NoticeService.GetNoticeByNoticeId(notice.NoticeId);
            Assert.Equal("Renamed", stored.NoticeTitle);
            Assert.Equal(Const.Common_Notice_Check, stored.State);
            Assert.True(stored.IsRelease);
            Assert.Equal(new DateTime(2026, 2, 1), stored.CompileDate);

            Common_NoticeService.DeleteNotice(notice.NoticeId);
            // The second delete finds nothing and must not throw.
            Common_NoticeService.DeleteNotice(notice.NoticeId);
            Web.BeginRequest();
            Assert.Null(Common_NoticeService.GetNoticeByNoticeId(notice.NoticeId));
            Assert.Single(Common_NoticeService.GetNoticeByProjectId(projectId));
            Assert.Equal(1, Common_NoticeService.GetNoticeCountByUserId(userId));
        }

        [Fact]
        public void ListShowsOwnAndSharedNoticesWithNamesFiltersAndPages()
        {
            string tag = "N" + NewId(), systemId = NewId(), projectId = NewId(), otherSystem = NewId();
            string compiler = AddUser("Compiler " + tag), signer = AddUser("Signer " + tag);
            Funs.DB.Sys_System.InsertOnSubmit(new Sys_System { SystemId = systemId, SystemName = "System " + tag });
            Funs.DB.Base_Project.InsertOnSubmit(new Base_Project { ProjectId = projectId, ProjectName = "Project " + tag });
            Funs.DB.SubmitChanges();
            var own = AddNotice(tag + "-1", systemId, projectId, false, new DateTime(2026, 3, 1), compiler);
            AddNotice(tag + "-2", systemId, projectId, true, new DateTime(2026, 3, 10), compiler);
            // Notice 3 comes from another system and is shared by AccessSystemId, the system id
            // followed by "#", and by AccessProjectId. Notice 4 is shared the same way but is not
            // released. Notice 5's access id has an extra "x" before the "#", so it should not
            // match.
            AddNotice(tag + "-3", otherSystem, NewId(), true, new DateTime(2026, 3, 20), compiler, systemId + "#", projectId);
            AddNotice(tag + "-4", otherSystem, NewId(), false, new DateTime(2026, 3, 20), compiler, systemId + "#", projectId);
            AddNotice(tag + "-5", otherSystem, NewId(), true, new DateTime(2026, 3, 20), compiler, systemId + "x#", projectId);
            Common_NoticeSignService.AddNoticeSign(new Common_NoticeSign { NoticeId = own.NoticeId, SignMan = signer });
            Web.BeginRequest();

            // Mode "0" lists only the system's own notices, released or not. The call in another
            // request checks that this request's rows stay intact.
            var rows = Common_NoticeService.getListData(systemId, projectId, "0", null, null, null, 0, 10).Cast<object>().ToList();
            Web.OtherRequest(() => Common_NoticeService.getListData(NewId(), null, "0", null, null, null, 0, 10));
            Assert.Equal(new[] { tag + "-1", tag + "-2" }, Codes(rows));
            Assert.Equal(2, Common_NoticeService.getListCount(systemId, projectId, "0", null, null, null));
            Assert.Equal("Compiler " + tag, Field(rows[0], "ClearUpManName"));
            Assert.Equal("Signer " + tag, Field(rows[0], "SignManName"));
            Assert.Equal("Project " + tag, Field(rows[0], "ProjectName"));
            Assert.Equal("System " + tag, Field(rows[0], "SystemName"));

            // Mode "1" adds notices shared with the system, but only released ones whose access id
            // matches exactly. That adds 3 and leaves out 4 and 5.
            Assert.Equal(new[] { tag + "-1", tag + "-2", tag + "-3" }, Codes(Common_NoticeService.getListData(systemId, projectId, "1", null, null, null, 0, 10)));
            Assert.Equal(new[] { tag + "-1", tag + "-2", tag + "-3" }, Codes(Common_NoticeService.getListData(systemId, null, "1", null, null, null, 0, 10)));
            Assert.Equal(new[] { tag + "-3" }, Codes(Common_NoticeService.getListData(systemId, projectId, "1", tag + "-3", null, null, 0, 10)));
            // The range leaves out notice 1, which is dated before the start. Notice 3 falls on
            // the end date and is kept, so the end bound includes that whole day.
            Assert.Equal(new[] { tag + "-2", tag + "-3" }, Codes(Common_NoticeService.getListData(systemId, projectId, "1", null, "2026-03-05", "2026-03-20", 0, 10)));

            // Page index 1 with a page size of 1 returns the second row of the three.
            Assert.Equal(new[] { tag + "-2" }, Codes(Common_NoticeService.getListData(systemId, projectId, "1", null, null, null, 1, 1)));
            Assert.Equal(3, Common_NoticeService.getListCount(systemId, projectId, "1", null, null, null));

            // An empty result comes back as one empty-string item rather than an empty list, while
            // the count is 0.
            Assert.Equal(new object[] { "" }, Common_NoticeService.getListData(systemId, projectId, "0", null, "2027-01-01", null, 0, 10).Cast<object>());
            Assert.Equal(0, Common_NoticeService.getListCount(systemId, projectId, "0", null, "2027-01-01", null));
        }

        [Fact]
        public void ReleasedNoticesAreSharedWithTheirSystemsAndProjects()
        {
            string tag = "N" + NewId(), systemId = NewId(), projectId = NewId(), otherSystem = NewId();
            AddNotice(tag + "-1", systemId, projectId, true, DateTime.Today);
            AddNotice(tag + "-2", systemId, projectId, false, DateTime.Today);
            AddNotice(tag + "-3", otherSystem, NewId(), true, DateTime.Today, null, systemId + "#", projectId);
            AddNotice(tag + "-4", otherSystem, NewId(), true, DateTime.Today, null, systemId + "#", NewId());
            AddNotice(tag + "-5", systemId, NewId(), true, DateTime.Today);
            Web.BeginRequest();
            Assert.Equal(new[] { tag + "-1", tag + "-3" }, Common_NoticeService.GetNotices(systemId, projectId).Select(x => x.NoticeCode).OrderBy(x => x));
            // With no project given, all of the system's released notices count whatever their
            // project, as does every released notice shared with the system. The unreleased notice
            // 2 is left out in both calls.
            Assert.Equal(new[] { tag + "-1", tag + "-3", tag + "-4", tag + "-5" }, Common_NoticeService.GetNotices(systemId, null).Select(x => x.NoticeCode).OrderBy(x => x));
        }

        [Fact]
        public void SignStepsFollowTheNoticeState()
        {
            Assert.Equal(new[] { "0", Const.Common_Notice_Sign }, Common_NoticeService.GetNetSignStepByState(Const.Common_Notice_Check).Select(x => x.Id));
            Assert.Equal(new[] { "0", Const.Common_Notice_ApproveCompleted }, Common_NoticeService.GetNetSignStepByState(Const.Common_Notice_Sign).Select(x => x.Id));
            // A notice still being compiled has no next sign steps.
            Assert.Empty(Common_NoticeService.GetNetSignStepByState(Const.Common_Notice_Compile));
        }

        [Fact]
        public void SignersSignTheirPendingRowsInTurn()
        {
            string tag = NewId(), noticeId = NewId(), otherNotice = NewId();
            string first = AddUser("First " + tag), second = AddUser("Second " + tag);
            Common_NoticeSignService.AddNoticeSign(new Common_NoticeSign { NoticeSignId = "given", NoticeId = noticeId, SignMan = first });
            Common_NoticeSignService.AddNoticeSign(new Common_NoticeSign { NoticeId = otherNotice, SignMan = first });
            Web.BeginRequest();
            // AddNoticeSign replaced the given id. The pending row is the first signer's unsigned
            // row for this notice.
            var pending = Common_NoticeSignService.GetNoticeSignByNoticeId(noticeId);
            Assert.NotEqual("given", pending.NoticeSignId);
            Assert.Equal(first, pending.SignMan);
            // A change made in another request shows up after a new request begins.
            Web.OtherRequest(() => { Funs.DB.Common_NoticeSign.Single(x => x.NoticeSignId == pending.NoticeSignId).SignIdea = "seen"; Funs.DB.SubmitChanges(); });
            Web.BeginRequest();
            Assert.Equal("seen", Common_NoticeSignService.GetNoticeSignByNoticeId(noticeId).SignIdea);

            // The update finds the row by NoticeId and SignMan and fills in the signature, leaving
            // this notice with no pending row.
            Common_NoticeSignService.UpdateNoticeSign(new Common_NoticeSign { NoticeId = noticeId, SignMan = first, SinaDate = new DateTime(2026, 4, 2), IsAgree = false, SignIdea = "redo", SignStep = "0" });
            // With no pending row for the notice, the lookup is expected to throw.
            Assert.Throws<InvalidOperationException>(() => Common_NoticeSignService.GetNoticeSignByNoticeId(noticeId));
            Common_NoticeSignService.AddNoticeSign(new Common_NoticeSign { NoticeId = noticeId, SignMan = second });
            Common_NoticeSignService.UpdateNoticeSign(new Common_NoticeSign { NoticeId = noticeId, SignMan = second, SinaDate = new DateTime(2026, 4, 1), IsAgree = true, SignIdea = "ok", SignStep = Const.Common_Notice_Sign });
            Common_NoticeSignService.AddNoticeSign(new Common_NoticeSign { NoticeId = noticeId, SignMan = first });
            Web.BeginRequest();

            var signed = Common_NoticeSignService.getListData(noticeId).Cast<object>().ToList();
            // Only signed rows are listed, ordered by sign date: the second signer signed earlier,
            // so that row comes first. The new unsigned row added for the first signer does not
            // appear.
            Assert.Equal(new[] { "Second " + tag, "First " + tag }, signed.Select(x => (string)Field(x, "UserName")));
            Assert.Equal(new[] { "同意", "不同意" }, signed.Select(x => (string)Field(x, "IsAgreeName")));
            Assert.Equal(new[] { Const.Common_Notice_Sign, "0" }, signed.Select(x => (string)Field(x, "SignStep")));
            Assert.Equal(first, Common_NoticeSignService.GetNoticeSignByNoticeId(noticeId).SignMan);
            // The first signer has two rows on this notice, the signed one and the new pending
            // one, plus one on otherNotice, giving 3.
            Assert.Equal(3, Common_NoticeSignService.GetNoticeSignCountByUserId(first));
            Assert.Equal(1, Common_NoticeSignService.GetNoticeSignCountByUserId(second));

            Common_NoticeSignService.DeleteNoticeSignByNoticeId(noticeId);
            Web.BeginRequest();
            Assert.Empty(Common_NoticeSignService.getListData(noticeId).Cast<object>());
            // Deleting by notice removes all of its sign rows, leaving only the first signer's row
            // on otherNotice.
            Assert.Equal(1, Common_NoticeSignService.GetNoticeSignCountByUserId(first));
            Assert.Equal(0, Common_NoticeSignService.GetNoticeSignCountByUserId(second));
            Assert.Equal(first, Common_NoticeSignService.GetNoticeSignByNoticeId(otherNotice).SignMan);
        }
    }
}
