var PS='\f',NS='\b';
function g(id){return document.getElementById(id);}
function cmd(){return g('ACAD_Cmd').getAttribute('value');}
function txt(){return g('ACAD_Txt').getAttribute('value');}
function send(c,t){var a=g('ACAD_Cmd'),b=g('ACAD_Txt');a.value=c;a.setAttribute('value',c);b.value=t;b.setAttribute('value',t);g('ACAD_Btn').click();}
function typ(e){return (e.getAttribute('type')||'').toLowerCase();}
function flds(){var r=[],t=['input','textarea'],i,j,l;for(i=0;i<t.length;i++){l=document.getElementsByTagName(t[i]);for(j=0;j<l.length;j++)if(l[j].getAttribute('displayname'))r.push(l[j]);}return r;}
function OnNetDialog(){if(cmd()!='initdata')return;var a=txt().split(PS),f=flds(),i,j,p,e;for(i=0;i<a.length;i++){p=a[i].split(NS);if(p.length<2)continue;for(j=0;j<f.length;j++){e=f[j];if(e.getAttribute('displayname')!=p[0])continue;if(typ(e)=='checkbox')e.checked=p[1]=='1';else if(typ(e)=='radio')e.checked=e.getAttribute('value')==p[1];else e.value=p[1];}}if(typeof OnInit=='function')OnInit();}
function SerialData(){var f=flds(),s=[],i,e,t;for(i=0;i<f.length;i++){e=f[i];t=typ(e);if(t=='radio'&&!e.checked)continue;s.push(e.getAttribute('displayname')+NS+(t=='checkbox'?(e.checked?'1':'0'):e.value));}return s.join(PS);}
function CheckData(){var f=flds(),i,e,n=0;for(i=0;i<f.length;i++){e=f[i];if(e.getAttribute('required')!=null&&e.value==''){e.setAttribute('style','background:#fcc');n++;}}g('msg').innerHTML=n?'有 '+n+' 个必填项未填写':'';return n;}
function testAlert(a){var e=g(a);if(e)e.setAttribute('style','background:#ff9');}
function rows(){var s=txt();return s?JSON.parse(s):[];}
function btn(v,c,i){return '<input type="button" value="'+v+'" onclick="'+c+'('+i+')" />';}
function lst(id){var d=rows(),h='',i;for(i=0;i<d.length;i++)h+='<tr><td>'+d[i].strFileName+'</td><td>'+d[i].NodeName+'</td><td>'+d[i].HasPDF+'</td></tr>';g(id).innerHTML=h;}
