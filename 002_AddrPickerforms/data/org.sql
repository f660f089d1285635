-- jcz\org.db3: the organisations (police units) the organisation picker lists.
CREATE TABLE T_ORG(F_ID TEXT PRIMARY KEY, F_NAME TEXT);
INSERT INTO T_ORG VALUES('110000000000', '北京市公安局');
INSERT INTO T_ORG VALUES('110101000000', '北京市公安局东城分局');
INSERT INTO T_ORG VALUES('110102000000', '北京市公安局西城分局');
INSERT INTO T_ORG VALUES('440100000000', '广州市公安局');
