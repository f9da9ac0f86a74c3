<?xml version="1.0" encoding="utf-8"?>
<!--
	Page frame for every page pattern. The page data is a document whose root element holds the
	page's "title", the website's "search-title", "search-description" and "search-keywords" (Search
	Engine Information) and the page's blocks; each block is an element named after its pattern with an
	"id" attribute (the root block is "root"). The block patterns' style sheets render the blocks.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="/">
		<html>
			<head>
				<title>
					<xsl:choose>
						<xsl:when test="string(/*/search-title)"><xsl:value-of select="/*/search-title"/></xsl:when>
						<xsl:otherwise><xsl:value-of select="/*/title"/></xsl:otherwise>
					</xsl:choose>
				</title>
				<meta name="description" content="{/*/search-description}"/>
				<meta name="keywords" content="{/*/search-keywords}"/>
				<link rel="stylesheet" type="text/css" href="styles/styles.css"/>
			</head>
			<body>
				<div id="page">
					<xsl:apply-templates select="//root[@id]"/>
				</div>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
