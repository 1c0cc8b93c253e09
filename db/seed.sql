-- Rows the jobs of both sites read and no page of either site adds (the admin site edits some of them), added to
-- the database by whichever site's start script runs (scripts/serve.sh, site_database), each only when absent:
-- the message types and modes the admin's template list shows (MessageTypes, MessageMode); the SMS (ModeId 1), mail
-- (2) and inbox (3) templates (MessageCore: register code 6, welcome 1, password changed 5, password reset 4,
-- withdrawal refused 7, payment made 10, order shipped 12, with the placeholders each job fills in); the points for
-- registering (2), binding an e-mail (4) and a lottery draw (9); the lottery's eight prizes (Award: type 1 nothing,
-- 2 the points in its name, 3 a gift; Probability in thousandths); the sign-up red packet setting
-- (money-minimum-count-months-flag); one bank for the card forms, the home page's base counts and the mall's goods.
INSERT OR IGNORE INTO MessageTypes (Id, MessageName, AddTime) VALUES (1, '注册欢迎', datetime('now')), (4, '找回密码', datetime('now')),
  (5, '修改密码', datetime('now')), (6, '注册验证码', datetime('now')), (7, '提现失败', datetime('now')), (10, '支付成功', datetime('now')),
  (12, '发货通知', datetime('now'));
INSERT OR IGNORE INTO MessageMode (Id, ModeName, AddTime) VALUES (1, '短信', datetime('now')), (2, '邮件', datetime('now')), (3, '站内信', datetime('now'));
WITH t(TypeId, ModeId, Theme, Contents) AS (VALUES (6, 1, NULL, '<p>您的注册验证码是{0}</p>'), (1, 1, NULL, '<p>{0}，欢迎您注册</p>'),
  (5, 1, NULL, '<p>{0}，您的登录密码已于{1}修改</p>'), (4, 1, NULL, '<p>{0}，您找回密码的验证码是{1}</p>'), (4, 2, '找回密码', '{0}，您找回密码的验证码是{1}'),
  (7, 1, NULL, '您的提现{1}未成功：{2}'), (7, 2, '提现未成功', '<p>您的提现{1}未成功：{2}</p>'), (7, 3, NULL, '您的提现{1}未成功：{2}'),
  (10, 1, NULL, '{0}，您于{1}支持项目{2}的{4}元已支付成功'), (10, 2, '支付成功', '<p>{0}，您于{1}支持项目{2}的{4}元已支付成功。</p>'),
  (12, 1, NULL, '{0}，您的订单{3}已发货，快递单号{4}'), (12, 2, '发货通知', '<p>{0}，您在{2}的订单{3}已发货，快递单号{4}。</p>'),
  (12, 3, NULL, '您在{2}的订单{3}已发货，快递单号{4}'))
INSERT INTO MessageCore (TypeId, ModeId, Contents, IsEnable, AddTime, Theme)
  SELECT TypeId, ModeId, Contents, 1, datetime('now'), Theme FROM t WHERE NOT EXISTS (SELECT 1 FROM MessageCore m WHERE m.TypeId = t.TypeId AND m.ModeId = t.ModeId);
WITH r(PointEnum, Point, Name) AS (VALUES (2, 10, '注册'), (4, 10, '邮箱认证'), (9, 20, '抽奖'))
INSERT INTO UserPointRule (PointEnum, Point, Name, IsDeleted, AddDate)
  SELECT PointEnum, Point, Name, 0, datetime('now') FROM r WHERE NOT EXISTS (SELECT 1 FROM UserPointRule u WHERE u.PointEnum = r.PointEnum);
WITH a(AwardTypeId, AwardName, Probability) AS (VALUES (1, '谢谢参与', 600), (2, '10积分', 300), (1, '谢谢参与', 600), (3, '保温杯', 50),
  (1, '谢谢参与', 600), (2, '10积分', 300), (1, '谢谢参与', 600), (3, '餐券', 50))
INSERT INTO Award (AwardTypeId, AwardName, Probability, IsDeleted, AddDate)
  SELECT AwardTypeId, AwardName, Probability, 0, datetime('now') FROM a WHERE NOT EXISTS (SELECT 1 FROM Award);
INSERT INTO SysSetting (SettingName, [Default], RedPacketSwitch, RedPacketConfigByWeb, IsDeleted, AddDate)
  SELECT '注册红包', 1, 1, '10-100-1-3-true', 0, datetime('now') WHERE NOT EXISTS (SELECT 1 FROM SysSetting);
INSERT INTO BandManager (CutName, Name, IsEnbale, Rate, Sort, IsDeleted, AddDate)
  SELECT 'ICBC', '工商银行', 0, 0, 1, 0, datetime('now') WHERE NOT EXISTS (SELECT 1 FROM BandManager);
INSERT INTO SetIndexBaseNumber (AllProjectCount, AllPeopleCount, AllPreProjectMoney, AllSuccessProjectMoney)
  SELECT 0, 0, 0, 0 WHERE NOT EXISTS (SELECT 1 FROM SetIndexBaseNumber);
WITH g(GoodName, GoodPoint, GoodDes) AS (VALUES ('餐券', 10, '<p>门店通用餐券一张</p>'), ('保温杯', 50, '<p>不锈钢保温杯一只</p>'))
INSERT INTO Goods (GoodName, GoodCount, GoodRestCount, GoodPoint, GoodDes, AddTime)
  SELECT GoodName, 100, 100, GoodPoint, GoodDes, datetime('now') FROM g WHERE NOT EXISTS (SELECT 1 FROM Goods);
