CREATE TABLE BlacklistInfo(UpdateTime TEXT, RecordCount INTEGER);
INSERT INTO BlacklistInfo VALUES('2026-12-01 08:00:00', 1);
CREATE TABLE Investigate(f_infoid TEXT PRIMARY KEY, f_carcode TEXT, f_hostname TEXT, f_name TEXT, f_cardid TEXT, f_acceptedstate TEXT, f_carkind TEXT, f_brand TEXT, f_color1 TEXT, f_enginecode TEXT, f_framecode TEXT, f_sex TEXT, f_birthdaymin TEXT, f_stature TEXT, f_homeaddress TEXT, f_director TEXT, f_linkway TEXT, f_inputtime TEXT, f_infocontent TEXT);
INSERT INTO Investigate VALUES('V0001','粤C54321','孙丽华','孙丽华','31011519780909246X','1','K33','丰田卡罗拉','A','2ZR1234567','LVGBE40K0AG000001','2','19780909','163','上海市浦东新区世纪大道100号','郑警官','13800000008','20261130150000','驾车逃离检查站,注意拦截。');
