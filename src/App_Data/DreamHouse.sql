CREATE TABLE country (country_id int PRIMARY KEY, countryname text);
CREATE TABLE state (state_id int PRIMARY KEY, country_id int REFERENCES country, statename text);
CREATE TABLE city (city_id int PRIMARY KEY, state_id int REFERENCES state, cityname text);
CREATE TABLE users (user_id serial PRIMARY KEY, user_role text, username text UNIQUE, password text, email text, seq_que text, seq_ans text,
  firstname text, lastname text, dob date, gender text, address text, countryname text, statename text, cityname text,
  pincode double precision, mobile double precision, profile_image text);

INSERT INTO country VALUES (1, 'India'), (2, 'United States');
INSERT INTO state VALUES (1, 1, 'Gujarat'), (2, 1, 'Maharashtra'), (3, 2, 'California'), (4, 2, 'Texas');
INSERT INTO city VALUES (1, 1, 'Ahmedabad'), (2, 1, 'Surat'), (3, 2, 'Mumbai'), (4, 2, 'Pune'),
  (5, 3, 'Los Angeles'), (6, 3, 'San Francisco'), (7, 4, 'Dallas'), (8, 4, 'Houston');
