-- jcz\region.db3: administrative regions (6-digit codes; xx0000 province, xxxx00 city).
CREATE TABLE T_Region(F_Id TEXT PRIMARY KEY, F_Name TEXT);
INSERT INTO T_Region VALUES('110000', '北京市');
INSERT INTO T_Region VALUES('110101', '北京市东城区');
INSERT INTO T_Region VALUES('110102', '北京市西城区');
INSERT INTO T_Region VALUES('310000', '上海市');
INSERT INTO T_Region VALUES('310101', '上海市黄浦区');
INSERT INTO T_Region VALUES('440000', '广东省');
INSERT INTO T_Region VALUES('440100', '广东省广州市');
INSERT INTO T_Region VALUES('440103', '广东省广州市荔湾区');
INSERT INTO T_Region VALUES('440300', '广东省深圳市');
INSERT INTO T_Region VALUES('440303', '广东省深圳市罗湖区');
